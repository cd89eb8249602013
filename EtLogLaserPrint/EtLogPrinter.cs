/*
 * Renders label print jobs. BuildDocument keeps a template, a product and a recipient in static
 * state and turns them into a PrintDocument sized for the template's paper. Its PrintPage handler
 * then draws a grid of labels on each page: text fields, GS1 barcode rows, graphics and an
 * optional QR code, with values resolved through the GetFieldValue overloads and GetIZValue from
 * the product, the recipient, UserInfo and controls on the open preview form. Preview and real
 * printing use the same document; InPrint, set by Print and cleared at EndPrint, decides whether
 * SSCC numbers are logged, whether counters are saved to the database and whether more than one
 * page is produced. BeginPrint resets the job counters and rolls back unsaved database changes, so
 * each run starts from the saved SSCC counter. Once the requested number of labels is drawn,
 * PrintFinished reports whether any barcode overflowed its label.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using EtLogModel;
using static EtLogModel.DataObjects;
using SelneVio;
using NorveNex;
using TaltaLin;
using ILiMBarcoder;
using EtLogResources.Resources.Localization;

namespace EtLogLaserPrint
{

    /// <summary>
    /// All state lives in static fields shared by every caller, so building or printing a second
    /// document replaces the first one's template, product, counters and document.
    /// </summary>
    public static class EtLogPrinter
    {
        private static bool TEST = false;
        
        /// <summary>
        /// Invoked when a job stops: on the last label, at the end of a preview's single page, or
        /// with Error when drawing a page throws.
        /// </summary>
        public static Printed PrintFinished;
        /// <summary>
        /// Cleared at the start of every page and filled only while the job's first label is drawn,
        /// with one Barcoder.Symbols entry per barcode row, so later pages leave it empty.
        /// </summary>
        public static List<string> Symbols = new List<string>();
        public static string NullPrinterText = EtLogStrings.FormMain_toolStripDropDownButtonPrinter;
        public static string NullTemplateText = EtLogStrings.FormMain_toolStripDropDownButtonLabelTemplate;
        
        /// <summary>
        /// Reset to Empty at the start of each page and set to Error when a barcode runs past its
        /// label's right edge; PrintFinished maps it to the reported status.
        /// </summary>
        private static PrintStatus PrinterStatus = PrintStatus.Empty;

        #region PUBLIC PROPERTIES

        /// <summary>
        /// Replaced on every BuildDocument call, which first disposes the previous document.
        /// </summary>
        public static PrintDocument CurrentDocument { get; set; }
        public static string CurrentPrinter { get; set; }

        /// <summary>
        /// Total passed to page-counter fields as their second format argument; nothing here
        /// computes it.
        /// </summary>
        public static int Pages { get; set; }


        /// <summary>
        /// Number of labels per SSCC
        /// </summary>
        public static int NumberOfLabelsPerSSCC { get; set; }

        /// <summary>
        /// Number of SSCC to process
        /// </summary>
        public static int NumberOfSSCC { get; set; }

        #endregion

        /// <summary>
        /// SSCC of the label group now being drawn, reused by every label of that group and emptied
        /// when a new group starts, so the "00" branch builds the next number.
        /// </summary>
        private static string currentSSCC = string.Empty;

        /// <summary>
        /// True from Print until EndPrint and false while a preview renders; it selects the
        /// database-writing and multi-page branches.
        /// </summary>
        private static bool InPrint = false;
        private static LTemplate CurrentTemplate;
        public static LabelClass Label;
        public static Products CurrentProduct;
        private static Companies CurrentRecipient;
        private static PaperSize CurrentPaperSize;

        /// <summary>
        /// Hundredths of an inch as PaperSize reports them, already swapped for landscape so they
        /// match the printed orientation.
        /// </summary>
        private static int PageWidth;
        private static int PageHeight;

        private static Font PrinterFont;

        /// <summary>
        /// Zero-based index of the page being drawn; page-counter fields show PageCount + 1.
        /// </summary>
        private static int PageCount = 1;
        /// <summary>
        /// Licznik etykiet drukowanych całkowicie
        /// </summary>
        private static int LabelCount = 0;

        /// <summary>
        /// Number of SSCC groups started in this job; the "00" branch compares it with
        /// CurrentSSCCNumber to see whether the current label opens a new group.
        /// </summary>
        private static int SSCCCount = 0;

        /// <summary>
        /// Zero-based SSCC group of the label being drawn, derived from LabelCount in
        /// doc_PrintPage.
        /// </summary>
        private static int CurrentSSCCNumber = 0;

        /// <summary>
        /// Total piece count written into AI 8006 values; BuildDocument resets it to 1, so it
        /// differs only if a caller sets it after building.
        /// </summary>
        public static int Max8006 = 1;
        public static int Current8006 = 0;

        public static List<string> RecognizedAIs = new List<string>() {
            "00",
            "01",
            "02",
            "15",
            "17",
            "3100",
            "3101",
            "3102",
            "3103",
            "3300",
            "3301",
            "3302",
            "3303",
            "8006",
            "3110",
            "3111",
            "3112",
            "3113"
        };

        /// <summary>
        /// Build print document based on template, product 
        /// </summary>
        /// <param name="theTemplate"></param>
        /// <param name="theProduct"></param>
        /// <param name="theCompany"></param>
        /// <param name="PrinterName"></param>
        public static void BuildDocument(LTemplate theTemplate, Products theProduct, Companies theCompany, string PrinterName)
        {
            // BuildDocument() reads these fields, so the parameterless overload can only be used
            // after this one has set a template at least once.
            CurrentTemplate = theTemplate;
            CurrentProduct = theProduct;
            CurrentRecipient = theCompany;
            CurrentPrinter = PrinterName;
            BuildDocument();
        }

        public static bool IsPrinterValid(string PrinterName)
        {
            // A throwaway document is used only to ask whether the printer name resolves, and it
            // is disposed on return.
            using (PrintDocument pd = new PrintDocument())
            {
                pd.PrinterSettings.PrinterName = PrinterName;
                return pd.PrinterSettings.IsValid;
            }
        }

        public static PrintDocument BuildDocument()
        {
            if (CurrentDocument != null)
            {
                CurrentDocument.Dispose();
            }
            CurrentDocument = new PrintDocument();
            if (PrinterFont == null)
            {
                PrinterFont = new Font("Times New Roman", 10);
            }

            CurrentDocument.PrinterSettings.PrinterName = CurrentPrinter;

            // Removing before adding leaves exactly one subscription per handler even if these
            // lines run again on the same document.
            CurrentDocument.EndPrint -= CurrentDocument_EndPrint;
            CurrentDocument.PrintPage -= doc_PrintPage;
            CurrentDocument.BeginPrint -= doc_BeginPrint;

            CurrentDocument.PrintPage += doc_PrintPage;
            CurrentDocument.BeginPrint += doc_BeginPrint;
            CurrentDocument.EndPrint += CurrentDocument_EndPrint;

            // With zero margins the document adds no offset of its own; doc_PrintPage places
            // everything itself and adds the printer's hard margins.
            CurrentDocument.OriginAtMargins = false;

            CurrentDocument.DefaultPageSettings.Margins.Bottom = 0;
            CurrentDocument.DefaultPageSettings.Margins.Top = 0;
            CurrentDocument.DefaultPageSettings.Margins.Left = 0;
            CurrentDocument.DefaultPageSettings.Margins.Right = 0;

            CurrentPaperSize = null;

            // Template sizes are millimetres and PaperSize takes hundredths of an inch: 100 mm
            // gives 100 / 25.4 * 100 = 393.7, truncated to 393.
            if (CurrentTemplate.pagesetup.format.ToUpper() == "CUSTOM")
            {
                CurrentPaperSize = new PaperSize("Custom", (int)((CurrentTemplate.pagesetup.width / 25.4f) * 100), (int)((CurrentTemplate.pagesetup.height / 25.4f) * 100));
            }
            else
                foreach (PaperSize ps in CurrentDocument.PrinterSettings.PaperSizes)
                {
                    // Names must match exactly and the first match wins; when none matches,
                    // CurrentPaperSize stays null.
                    if (ps.PaperName == CurrentTemplate.pagesetup.format)
                    {
                        CurrentPaperSize = ps;
                        break;
                    }
                }

            // Set on both the printer settings and the document's own page settings so both
            // describe the same paper and orientation.
            CurrentDocument.PrinterSettings.DefaultPageSettings.PaperSize = CurrentPaperSize;
            CurrentDocument.PrinterSettings.DefaultPageSettings.Landscape = CurrentTemplate.pagesetup.landscape;

            CurrentDocument.DefaultPageSettings.PaperSize = CurrentDocument.PrinterSettings.DefaultPageSettings.PaperSize;
            CurrentDocument.DefaultPageSettings.Landscape = CurrentTemplate.pagesetup.landscape;

            // A landscape template on 393 x 590 paper gives PageWidth 590 and PageHeight 393, the
            // sizes used to split the page into label cells.
            if (CurrentTemplate.pagesetup.landscape)
            {
                PageWidth = CurrentDocument.DefaultPageSettings.PaperSize.Height;
                PageHeight = CurrentDocument.DefaultPageSettings.PaperSize.Width;
            }
            else
            {
                PageWidth = CurrentDocument.DefaultPageSettings.PaperSize.Width;
                PageHeight = CurrentDocument.DefaultPageSettings.PaperSize.Height;
            }
            // Mono lays a landscape page out turned and still asks CUPS to turn it, which turns and
            // cuts every page after the first; the same page as portrait paper is printed whole.
            if (CurrentTemplate.pagesetup.landscape && Type.GetType("Mono.Runtime") != null)
            {
                CurrentDocument.DefaultPageSettings.PaperSize = new PaperSize(CurrentPaperSize.PaperName, PageWidth, PageHeight);
                CurrentDocument.DefaultPageSettings.Landscape = false;
            }

            // Both settings request the form source so each copy of page settings asks the printer
            // for the same tray kind.
            CurrentDocument.DefaultPageSettings.PaperSource = new PaperSource { RawKind = (int)PaperSourceKind.FormSource };
            CurrentDocument.PrinterSettings.DefaultPageSettings.PaperSource = new PaperSource { RawKind = (int)PaperSourceKind.FormSource };
            // The 8006 piece counters restart with every newly built document.
            Max8006 = 1;
            Current8006 = 0;
            return CurrentDocument;
        }

        /// <summary>
        /// Ends real-print mode so a later preview that reuses this document takes the preview
        /// branches again.
        /// </summary>
        private static void CurrentDocument_EndPrint(object sender, PrintEventArgs e)
        {
            InPrint = false;
        }

        /// <summary>
        /// Przed rozpoczęciem drukowania
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void doc_BeginPrint(object sender, PrintEventArgs e)
        {
            // Raised at the start of both a preview render and a real print, so each run numbers
            // labels, pages and SSCC groups from zero.
            LabelCount = 0;
            PageCount = 0;
            SSCCCount = 0;
            Current8006 = 0;

            CurrentSSCCNumber = 0;
            currentSSCC = string.Empty;
            // A preview advances the SSCC counter only in the context, because IncSSCCCounter
            // saves only when InPrint, so undoing unsaved changes here makes every run start from
            // the stored counter value.
            RollBack();

        }

        /// <summary>
        /// Wykonuje właściwe wywołanie drukowania
        /// </summary>
        public static void Print()
        {
            // Set before Print because the page events run inside that call, and they must take
            // the real-print branches: logging SSCCs, saving counters and continuing past the
            // first page.
            InPrint = true;
            // Mono's PrintPreviewControl leaves its preview controller on the document it showed.
            CurrentDocument.PrintController = new StandardPrintController();
            CurrentDocument.Print();
        }

        /// <summary>
        /// Drukowanie etykiety
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void doc_PrintPage(object sender, PrintPageEventArgs e)
        {
            try
            {
                // Status is reset per page, so it reflects overflows on the page being drawn.
                PrinterStatus = PrintStatus.Empty;

                Symbols.Clear();
                // From here on, every coordinate and size passed to the Graphics is in
                // millimetres.
                e.Graphics.PageUnit = GraphicsUnit.Millimeter;
                // Hard margins come in hundredths of an inch: a HardMarginY of 20 is 0.2 in, which
                // is 5.08 mm.
                float marginTop = e.PageSettings.PrinterSettings.DefaultPageSettings.HardMarginY / 100f * 25.4f;
                float marginLeft = e.PageSettings.PrinterSettings.DefaultPageSettings.HardMarginX / 100f * 25.4f;
                for (int row = 0; row < CurrentTemplate.pagesetup.rows; row++)
                    for (int column = 0; column < CurrentTemplate.pagesetup.columns; column++)
                    {
                        // With LabelsPerSSCC 3, labels 0–2 fall in group 0 and labels 3–5 in group
                        // 1; the grouping uses the template value, while the job length uses
                        // NumberOfLabelsPerSSCC.
                        CurrentSSCCNumber = (int)Math.Floor((double)LabelCount / CurrentTemplate.LabelsPerSSCC);

                        // Each cell takes an equal share of the page width less the left hard
                        // margin: PageWidth 393, margin 0 and 2 columns give 99.82 / 2 = 49.91 mm.
                        float width = (float)(((PageWidth / 100d) * 25.4 - marginLeft) / CurrentTemplate.pagesetup.columns);
                        float height = (float)(((PageHeight / 100d) * 25.4 - marginTop) / CurrentTemplate.pagesetup.rows);

                        float coordX = width * column + marginLeft;
                        float coordY = height * row + marginTop;

                        // The label's end mark sits pagesetup.footer below the cell top; a 50 mm
                        // line and a fixed credit text are drawn there on every label.
                        float labelTerminate1 = coordY + CurrentTemplate.pagesetup.footer;

                        #region Terminate line
                        e.Graphics.DrawLine(new Pen(System.Drawing.Brushes.Black, 0.05f), new PointF(coordX, labelTerminate1), new PointF(coordX + 50, labelTerminate1));
                        LabelClass.DrawText(e.Graphics, "EtLog © Northwind Logistics Lab", new Font("Calibri", 4), System.Drawing.Brushes.Black, new PointF(coordX + 4, labelTerminate1));
                        #endregion

                        
                        if (TEST)
                        {
                            //Narysować ramki o szerokości na szerokość etykiety pomniejszonej o 
                            for (int i = 0; i < 30; i += 5)
                            {
                                float rectWidth = width - i - i;
                                float rectHeight = height - i - i;

                                e.Graphics.DrawRectangle(new Pen(System.Drawing.Brushes.Black, 0.1f), coordX + i, coordY + i, rectWidth, rectHeight);
                                SizeF dimensions = e.Graphics.MeasureString(string.Format("{0},{1}", width - i, height - i), new System.Drawing.Font("Calibri", 5));
                                e.Graphics.DrawString(string.Format("{0}/{1}", coordX + i, coordY + i), new System.Drawing.Font("Calibri", 5), System.Drawing.Brushes.Black, new PointF(coordX + i + 1, coordY + i + 1));
                                e.Graphics.DrawString(string.Format("{0}/{1}", rectWidth, rectHeight), new System.Drawing.Font("Calibri", 5), System.Drawing.Brushes.Black, new PointF(coordX - i - dimensions.Width - 1, coordY - i - dimensions.Height - 1));
                            }
                        }

                        #region Draw fields
                        foreach (LDataFieldBase df in CurrentTemplate.datafields)
                        {
                            // Typing the field as dynamic makes the GetFieldValue call resolve at
                            // run time against the field's actual class, picking the
                            // LComputedField, LAdHocText or LAdHocDate overload, or the
                            // LDataFieldBase fallback.
                            dynamic field = System.Convert.ChangeType(df, df.GetType());
                            string Value = GetFieldValue(field);

                            FontStyle fs = field.font.bold == true ? FontStyle.Bold : FontStyle.Regular;
                            System.Drawing.Font f = new Font(field.font.name, field.font.size, fs);
                            // Field positions are offsets from the cell's top-left corner, so the
                            // same template lays out identically in every grid cell.
                            LabelClass.DrawText(e.Graphics, Value, f, Brushes.Black, new PointF((coordX + field.position.X), (coordY + field.position.Y)));
                        }
                        #endregion

                        #region Draw barcodes
                        foreach (LBarCodeRow barcode in CurrentTemplate.barcoderows)
                        {
                            string AIsValue = string.Empty;

                            {
                                // Sorted in place by order, so the readable text and the data
                                // passed to Barcoder follow the template's ordering.
                                barcode.barcodes.Sort(delegate (LDataFieldBase x, LDataFieldBase y) { return x.order.CompareTo(y.order); });

                                Dictionary<string, string> data = new Dictionary<string, string>();

                                foreach (LDataFieldBase _field in barcode.barcodes)
                                {
                                    dynamic field = System.Convert.ChangeType(_field, _field.GetType());

                                    // Every field in a barcode row needs an AI. An empty one is
                                    // logged and aborts the page, and the outer catch then logs
                                    // the exception and ends the job as an error.
                                    if (string.IsNullOrEmpty(field.iz))
                                    {
                                        Tools.logIt(string.Format("Empty AI found. Source:{0}, value:{1}", field.source, field.value));
                                        throw new ArgumentNullException();
                                    }

                                    string Value = GetFieldValue(field);

                                    // EAN13 rows show bare values; other rows show "(AI)value"
                                    // pieces, so AIs 01 and 3102 give text such as
                                    // "(01)12345678901231(3102)001250".
                                    AIsValue += string.IsNullOrEmpty(field.iz) || barcode.type == CodeType.EAN13 ? string.Format("{0}", Value) : string.Format("({0}){1}", field.iz, Value);

                                    // Dictionary.Add throws when the same AI appears twice in one
                                    // row, and that aborts the page through the outer catch.
                                    data.Add(field.iz, Value);
                                }

                                int ResX, ResY;
                                // The barcode image is rendered in pixels at the device resolution
                                // and later converted back to millimetres as pixels / dpi * 25.4,
                                // so 600 px at 300 dpi is 50.8 mm.
                                ResX = (int)e.Graphics.DpiX;
                                ResY = (int)e.Graphics.DpiY;
                                Image image = Barcoder.GetImage(data, barcode.module, barcode.height, ResX, ResY, barcode.type);

                                // LabelCount is 0 only for the first label of the job, so symbols
                                // are collected from that label alone.
                                if (LabelCount == 0)
                                {
                                    Symbols.Add(Barcoder.Symbols);
                                }

                                #region Alignment
                                float posX;
                                // Left and right align to the cell edges and ignore position.X; a
                                // 40 mm barcode centred in a 50 mm cell starts 5 mm right of
                                // coordX.
                                switch (barcode.align)
                                {
                                    default:
                                        posX = barcode.position.X + coordX;
                                        break;
                                    case AlignX.left:
                                        posX = coordX;
                                        break;
                                    case AlignX.center:
                                        posX = coordX + width / 2 - image.Width / 2 / e.Graphics.DpiX * 25.4f;
                                        break;
                                    case AlignX.right:
                                        posX = coordX + width - image.Width / e.Graphics.DpiX * 25.4f;
                                        break;
                                }
                                #endregion

                                #region Draw ruler
                                if (TEST)
                                {
                                    e.Graphics.DrawLine(new Pen(Brushes.Black, 0.2f), coordX, coordY + barcode.position.Y + 15, coordX + width, coordY + barcode.position.Y + 15);
                                }

                                // The size is given in millimetres: libgdiplus (Mono) takes the
                                // pixels of an image drawn at a point for page units.
                                e.Graphics.DrawImage(image, posX, barcode.position.Y + coordY, image.Width / e.Graphics.DpiX * 25.4f, image.Height / e.Graphics.DpiY * 25.4f);
                                #endregion

                                #region Red frame
                                // When the barcode's right edge plus the left hard margin passes
                                // the cell's right edge, the barcode is framed and crossed in red
                                // and the page status becomes Error.
                                if (posX + image.Width / e.Graphics.DpiX * 25.4f + marginLeft > coordX + width)
                                {
                                    e.Graphics.DrawRectangle(new Pen(Brushes.Red, 2), posX, barcode.position.Y + coordY, image.Width / e.Graphics.DpiX * 25.4f, image.Height / e.Graphics.DpiX * 25.4f);
                                    e.Graphics.DrawLine(new Pen(Brushes.Red, 2), posX, barcode.position.Y + coordY, posX + image.Width / e.Graphics.DpiX * 25.4f, barcode.position.Y + coordY + image.Height / e.Graphics.DpiX * 25.4f);
                                    e.Graphics.DrawLine(new Pen(Brushes.Red, 2), posX, barcode.position.Y + coordY + image.Height / e.Graphics.DpiX * 25.4f, posX + image.Width / e.Graphics.DpiX * 25.4f, barcode.position.Y + coordY);
                                    PrinterStatus = PrintStatus.Error;
                                }
                                #endregion

                                #region DEMO Label

                                // Demo licences draw a white "DEMO" across the top of each
                                // barcode.
                                if (UserInfo.lic_is_demo)
                                {
                                    FontStyle fs = FontStyle.Bold;
                                    // Font size is 70% of the barcode's height or width in points,
                                    // whichever is smaller: a 600 x 300 px image at 300 dpi gives
                                    // 50.4 pt from the height and 100.8 pt from the width, so 50.4
                                    // pt is used.
                                    float fontsize_height = image.Height * 0.7f * 72 / e.Graphics.DpiY;
                                    float fontsize_width = image.Width * 0.7f * 72 / e.Graphics.DpiX;
                                    System.Drawing.Font f = new Font(barcode.barcodelabel.font.name, fontsize_width < fontsize_height ? fontsize_width : fontsize_height, fs);
                                    SizeF stringSize = LabelClass.MeasureText("DEMO", f);

                                    float x1 = image.Width / (e.Graphics.DpiX / 25.4f);
                                    
                                    LabelClass.DrawText(e.Graphics, "DEMO", f, Brushes.White, new PointF(posX + x1 / 2 - stringSize.Width / 2, barcode.position.Y + coordY));

                                }
                                #endregion

                                #region Label
                                // The readable AI text is centred under the barcode's printed
                                // width and offset by barcode.height below the row's top.
                                if (barcode.barcodelabel.visible)
                                {
                                    FontStyle fs = barcode.barcodelabel.font.bold == true ? FontStyle.Bold : FontStyle.Regular;
                                    System.Drawing.Font f = new Font(barcode.barcodelabel.font.name, barcode.barcodelabel.font.size, fs);
                                    SizeF size = LabelClass.MeasureText(AIsValue, f);
                                    float PrintedBarcodeWidth = image.Width / (e.Graphics.DpiX / 25.4f);
                                    LabelClass.DrawText(e.Graphics, AIsValue, f, Brushes.Black, new PointF(posX + PrintedBarcodeWidth / 2 - size.Width / 2, barcode.position.Y + coordY + barcode.height));
                                }
                                #endregion
                                // A new image is rendered for every row of every label, so each
                                // one is disposed once drawn.
                                image.Dispose();

                            }
                        }
                        #endregion

                        #region Graphics

                        // The type checks are exact, so only objects whose class is exactly
                        // LImage, LLine or LRectangle are drawn.
                        foreach (LGraphics g in CurrentTemplate.graphics)
                        {
                            if (g.GetType().Equals(typeof(LImage)))
                            {
                                LImage image = g as LImage;
                                // The file is read again for each label and drawn at the size its
                                // own resolution gives, independent of the printer dpi.
                                using (Image img = Image.FromFile(image.path))
                                e.Graphics.DrawImage(img, image.leftupper.X + coordX, image.leftupper.Y + coordY, img.Width / img.HorizontalResolution * 25.4f, img.Height / img.VerticalResolution * 25.4f);
                            }
                            if (g.GetType().Equals(typeof(LLine)))
                            {
                                LLine line = g as LLine;
                                e.Graphics.DrawLine(new Pen(Brushes.Black, line.linewidth), new PointF(line.start.X + coordX, line.start.Y + coordY), new PointF(line.end.X + coordX, line.end.Y + coordY));
                            }
                            if (g.GetType().Equals(typeof(LRectangle)))
                            {
                                LRectangle rect = g as LRectangle;
                                e.Graphics.DrawRectangle(new Pen(Brushes.Black, rect.linewidth), rect.leftupper.X + coordX, rect.leftupper.Y + coordY, rect.dimensions.X, rect.dimensions.Y);
                            }
                        }

                        #endregion

                        #region QR-code

                        // The QR code is drawn only when the template defines one and Label has
                        // been set by the caller.
                        if (CurrentTemplate.qrcode != null)
                        {
                            int ResX, ResY;
                            ResX = (int)e.Graphics.DpiX;
                            ResY = (int)e.Graphics.DpiY;
                            if (Label != null)
                            {
                                // The size in millimetres becomes device pixels: at 300 dpi a 20
                                // mm code is 300 / 25.4 * 20 = 236.2, rounded to 236 px.
                                Image qrImage = Label.GetImage((int)Math.Round(ResX / 25.4f * CurrentTemplate.qrcode.size), (int)Math.Round(ResY / 25.4f * CurrentTemplate.qrcode.size), ResX, ResY);

                                float posX;
                                switch (CurrentTemplate.qrcode.align)
                                {
                                    default:
                                        posX = CurrentTemplate.qrcode.position.X + coordX;
                                        break;
                                    case AlignX.left:
                                        posX = coordX;
                                        break;
                                    case AlignX.center:
                                        posX = coordX + width / 2 - qrImage.Width / 2 / e.Graphics.DpiX * 25.4f;
                                        break;
                                    case AlignX.right:
                                        posX = coordX + width - qrImage.Width / e.Graphics.DpiX * 25.4f;
                                        break;
                                }
                                e.Graphics.DrawImage(qrImage, posX, CurrentTemplate.qrcode.position.Y + coordY, qrImage.Width / e.Graphics.DpiX * 25.4f, qrImage.Height / e.Graphics.DpiY * 25.4f);
                                qrImage.Dispose();
                            }

                        }                        
                        #endregion

                        // Incremented only after every part of the label is drawn, so counter
                        // fields on the current label show LabelCount + 1.
                        LabelCount++;

                        // The job ends after NumberOfLabelsPerSSCC * NumberOfSSCC labels, even
                        // mid-page; an overflow is reported as Error_Succed for a real print and
                        // as Error for a preview.
                        if (LabelCount >= (NumberOfLabelsPerSSCC * NumberOfSSCC))
                        {
                            e.HasMorePages = false;
                            if (InPrint)
                            {
                                PrintFinished?.Invoke(PrinterStatus == PrintStatus.Empty ? PrintStatus.Empty : PrintStatus.Error_Succed);
                            }
                            else
                            {
                                PrintFinished?.Invoke(PrinterStatus == PrintStatus.Empty ? PrintStatus.Empty : PrintStatus.Error);
                            }
                            
                            return;
                        }
                    }
                // A preview renders only its first page and reports at the end of it.
                if (InPrint == false)
                {
                    e.HasMorePages = false;
                    PrintFinished?.Invoke(PrinterStatus == PrintStatus.Empty ? PrintStatus.Empty : PrintStatus.Error);
                    return;
                }
                // In a real print the page is full but labels remain, so another page is
                // requested.
                e.HasMorePages = true;
                PageCount++;
            }
            catch (Exception ex)
            {
                // Any exception while drawing, including a failed barcode row, is logged and
                // reported as Error; this path never sets HasMorePages to true.
                Tools.LogErr(ex);
                PrintFinished?.Invoke(PrintStatus.Error);
            }
        }


        /// <summary>
        /// Pole IZ
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        public static string GetIZValue(LDataFieldBase field)
        {
            string Value = string.Empty;

            // Four-character 311x AIs read the MaskedTextBox tagged "temp_311" on the open preview
            // form; with no such control the value is empty.
            if (field.iz.StartsWith("311") && field.iz.Length == 4)
            {
                //Kubatura
                Control dt = ControlTools.FindControlByTag(Application.OpenForms["FormLabelPrintPreview"], "temp_311");

                if (dt != null && dt.GetType() == typeof(MaskedTextBox))
                {
                    if (string.IsNullOrEmpty(field.format) || field.format == "{0}" || field.format == "{0:000000}")
                    {
                        // Default formats just strip separators, so "12.345" becomes "12345".
                        return (dt as MaskedTextBox).Text.Replace(".", "").Replace(",", "");
                    }
                    else
                    {
                        // Other formats parse the text as a decimal in the current culture; text
                        // that doesn't parse throws, and the caller's catch turns that into an
                        // empty field.
                        decimal dec = Decimal.Parse((dt as MaskedTextBox).Text);
                        return string.Format(field.format, dec);
                    }
                }
                else
                {
                    return string.Empty;
                }

            }
            else if (field.iz.StartsWith("310") && field.iz.Length == 4)
            {
                //Waga
                Control dt = ControlTools.FindControlByTag(Application.OpenForms["FormLabelPrintPreview"], "temp_310");

                if (dt != null && dt.GetType() == typeof(MaskedTextBox))
                {
                    if (string.IsNullOrEmpty(field.format) || field.format == "{0}" || field.format == "{0:000000}")
                    {
                        return (dt as MaskedTextBox).Text.Replace(".", "").Replace(",", "");
                    }
                    else
                    {
                        decimal dec = Decimal.Parse((dt as MaskedTextBox).Text);
                        return string.Format(field.format, dec);
                    }
                }
                else
                {
                    return string.Empty;
                }
            }
            else if (field.iz.StartsWith("330") && field.iz.Length == 4)
            {
                //Waga
                Control dt = ControlTools.FindControlByTag(Application.OpenForms["FormLabelPrintPreview"], "temp_330");

                if (dt != null && dt.GetType() == typeof(MaskedTextBox))
                {
                    if (string.IsNullOrEmpty(field.format) || field.format == "{0}" || field.format == "{0:000000}")
                    {
                        return (dt as MaskedTextBox).Text.Replace(".", "").Replace(",", "");
                    }
                    else
                    {
                        decimal dec = Decimal.Parse((dt as MaskedTextBox).Text);
                        return string.Format(field.format, dec);
                    }
                }
                else
                {
                    return string.Empty;
                }
            }
            else
            {
                // AIs not listed here leave Value empty, so GetFieldValue falls back to the
                // field's source.
                switch (field.iz)
                {
                    case "01":
                        // Filled only when the field keeps 13 characters; a 14-character formatted
                        // value with a leading zero loses it, so "01234567890128" becomes
                        // "1234567890128".
                        if (field.substring.length == 13)
                        {
                            Value = string.Format(field.format, CurrentProduct.GetType().GetProperty(field.source).GetValue(CurrentProduct, null));
                            if (Value.Length == 14 && Value[0] == '0')
                            {
                                Value = Value.Substring(1, 13);
                            }
                        }
                        break;
                    case "02":
                        if (field.substring.length == 13)
                        {
                            Value = string.Format(field.format, CurrentProduct.GetType().GetProperty(field.source).GetValue(CurrentProduct, null));
                            if (Value.Length == 14 && Value[0] == '0')
                            {
                                Value = Value.Substring(1, 13);
                            }
                        }
                        break;
                    case "422":
                        //kod kraju pochodzenia
                        if (CurrentProduct.Countries == null)
                        {
                            Value = "616";
                        }
                        else
                        {
                            Value = CurrentProduct.Countries.code;
                        }
                        break;
                    case "8006":
                        Value = string.Empty;

                        #region IZ 8006 obliczenie numeru bieżącego elementu

                        // With Max8006 3, labels 0, 1, 2 and 3 get pieces 1, 2, 3 and 1; with the
                        // default of 1 every label gets 1.
                        Current8006 = LabelCount % Max8006 + 1;

                        #endregion

                        if (!string.IsNullOrEmpty(CurrentProduct.prod_gtin))
                        {
                            // A 13-digit GTIN "1234567890123" with piece 1 of 1 gives
                            // "01234567890123" + "01" + "01".
                            Value = CurrentProduct.prod_gtin.PadLeft(14, '0');
                            Value += Current8006.ToString().PadLeft(2, '0');
                            Value += Max8006.ToString().PadLeft(2, '0');
                        }
                        break;
                    case "15":
                        {
                            // AIs 15 and 17 share one picker tagged "temp_15_17" and fall back to
                            // the current time when it isn't on the form.
                            Control dt = ControlTools.FindControlByTag(System.Windows.Forms.Application.OpenForms["FormLabelPrintPreview"], "temp_15_17");

                            if (dt != null && dt.GetType() == typeof(DateTimePicker))
                            {
                                return string.Format(field.format, (dt as DateTimePicker).Value);
                            }
                            else
                            {
                                return string.Format(field.format, DateTime.Now);
                            }
                        }
                    case "17":
                        {
                            Control dt = ControlTools.FindControlByTag(Application.OpenForms["FormLabelPrintPreview"], "temp_15_17");
                            if (dt != null && dt.GetType() == typeof(DateTimePicker))
                            {
                                return string.Format(field.format, (dt as DateTimePicker).Value);
                            }
                            else
                            {
                                return string.Format(field.format, DateTime.Now);
                            }
                        }

                    #region SSCC

                    case "00":
                        // The first label of each new group advances the database counter once and
                        // forces a new SSCC.
                        if (CurrentSSCCNumber >= SSCCCount)
                        {
                            IncSSCCCounter();
                            SSCCCount++;
                            currentSSCC = string.Empty;
                        }
                        if (string.IsNullOrEmpty(currentSSCC))
                        {
                            // Demo licences use up one demo SSCC for each new number printed for
                            // real.
                            if (InPrint && UserInfo.lic_is_demo)
                            {
                                UserInfo.DemoSSCCCounter = (UserInfo.DemoSSCCCounter-1);
                            }
                            // Prefix digit, NIF and counter padded to 16 - NIF length digits are
                            // joined: NIF "5901234" and counter 42 give "5901234" + "000000042"
                            // after the prefix digit, and the check digit from CalcControlDigit is
                            // appended.
                            Value = string.Format("{0}{1}{2}", UserInfo.cus_prefix_digit, UserInfo.cus_nif, GetSSCCCount().ToString().PadLeft(16 - UserInfo.cus_nif.Length, '0'));
                            Value += GS1Tools.CalcControlDigit(Value + "0");
                            currentSSCC = Value;

                            // Real prints log one row per SSCC, not per label, with the company
                            // and product names cut to 200 characters.
                            if (InPrint)
                            {
                                LabelsLog NewLabel = new LabelsLog()
                                {
                                    log_company = CurrentRecipient != null && CurrentRecipient.com_short_name != null ? (CurrentRecipient.com_short_name.Length > 200 ? CurrentRecipient.com_short_name.Substring(0, 200) : CurrentRecipient.com_short_name) : string.Empty,
                                    log_date = DateTime.Now,
                                    log_product = CurrentProduct != null ? (CurrentProduct.prod_name.Length > 200 ? CurrentProduct.prod_name.Substring(0, 200) : CurrentProduct.prod_name) : string.Empty,
                                    log_sscc = !string.IsNullOrEmpty(currentSSCC) ? currentSSCC : string.Empty,
                                    log_template = TaltaLin.Config.Get("SelectedLabelTemplate"),
                                    log_count = CurrentTemplate.LabelsPerSSCC

                                };
    
                                DbContext.LabelsLog.Add(NewLabel);
                                DbContext.SaveChanges();
                                
                            }
                        }
                        else
                        {
                            Value = currentSSCC;
                        }

                        // Label.AIs is updated here, before the QR step of the same label pass
                        // calls Label.GetImage.
                        if (Label != null)
                        {
                            if (!Label.AIs.ContainsKey("00"))
                            {
                                Label.AIs.Add("00", Value);
                            }
                            else
                                Label.AIs["00"] = Value;
                        }
                        break;
                        #endregion
                }
                return Value;
            }
        }

        /// <summary>
        /// Precedence: a literal value, then an IZ result, then a property named by source, whose
        /// prefix before the first '_' picks the recipient ("com"), the product ("prod") or
        /// UserInfo ("cus").
        /// </summary>
        private static string GetFieldValue(LDataFieldBase DataField)
        {
            string Value = string.Empty;

            try
            {
                dynamic field = System.Convert.ChangeType(DataField, DataField.GetType());
                // NUL characters in literal values are printed as spaces.
                if (!string.IsNullOrEmpty(field.value))
                {
                    return ((string)field.value).Replace('\0', ' ');
                }

                #region IZ fields
                if (!string.IsNullOrEmpty(field.iz))
                {
                    Value = GetIZValue(field);
                    // An empty IZ result falls through to the source lookup below.
                    if (!string.IsNullOrEmpty(Value))
                    {
                        return FieldSubstring(Value, field.substring.start, field.substring.length, field.substring.usespace);
                    }
                }
                #endregion;

                // A source without '_' cannot name a property here, so the empty Value is
                // returned.
                if (field.source.IndexOf('_') < 0)
                {
                    return Value;
                }

                if (field.source.Split('_')[0] == "com")
                {
                    // Recipient properties are looked up by the full source name; without a
                    // recipient or a matching property the value stays empty but is still cut by
                    // FieldSubstring.
                    if (CurrentRecipient != null && CurrentRecipient.GetType().GetProperty(field.source) != null)
                    {
                        Value = string.Format(field.format, CurrentRecipient.GetType().GetProperty(field.source).GetValue(CurrentRecipient, null));
                    }
                }
                else if (field.source.Split('_')[0] == "prod")
                {
                    if (field.source.Contains("."))
                    {
                        // Dotted sources drop the "prod_" prefix and walk nested properties:
                        // "prod_Countries.code" reads CurrentProduct.Countries.code.
                        Value = string.Format(field.format, GetPropertyValue(CurrentProduct, field.source.Substring(field.source.IndexOf('_') + 1)));
                    }
                    else if (CurrentProduct.GetType().GetProperty(field.source) != null)
                    {
                        Value = string.Format(field.format, CurrentProduct.GetType().GetProperty(field.source).GetValue(CurrentProduct, null));
                    }
                }
                else if (field.source.Split('_')[0] == "cus")
                {
                    // "cus" sources read a static UserInfo property by the full source name.
                    Value = string.Format(field.format, typeof(UserInfo).GetProperty(field.source).GetValue(null, null));
                }

                Value = FieldSubstring(Value, field.substring.start, field.substring.length, field.substring.usespace);
                return Value;
            }
            catch (Exception ex)
            {
                // Any failure in resolving or formatting is logged with the field's IZ, and the
                // field prints empty.
                Tools.logIt("IZ: " + DataField.iz);
                Tools.LogErr(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Splits at the first dot and recurses, so "A.B.C" reads A, then B, then C; a missing
        /// property gives null, and a null partway along makes the next GetType call throw.
        /// </summary>
        static object GetPropertyValue(object src, string propName)
        {
            if (propName.Contains("."))//complex type nested
            {
                var temp = propName.Split(new char[] { '.' }, 2);
                return GetPropertyValue(GetPropertyValue(src, temp[0]), temp[1]);
            }
            else
            {
                var prop = src.GetType().GetProperty(propName);
                return prop != null ? prop.GetValue(src, null) : null;
            }
        }

        /// <summary>
        /// Computed fields are recognised by their exact class; any other class yields an empty
        /// string.
        /// </summary>
        private static string GetFieldValue(LComputedField Computed)
        {
            if (Computed.GetType().Equals(typeof(LPageCounter)))
            {
                LPageCounter field = Computed as LPageCounter;
                // The format receives the 1-based page number and Pages, so "{0}/{1}" on the first
                // of 3 pages gives "1/3".
                return string.Format(field.format, PageCount + 1, Pages);
            }
            else
                if (Computed.GetType().Equals(typeof(LLabelCounter)))
            {
                LLabelCounter field = Computed as LLabelCounter;
                // The format receives the 1-based label number and the job's total label count.
                return string.Format(field.format, LabelCount + 1, NumberOfLabelsPerSSCC * NumberOfSSCC);
            }
            else
                if (Computed.GetType().Equals(typeof(LSSCCCounter)))
            {
                LSSCCCounter field = Computed as LSSCCCounter;
                return string.Format(field.format, CurrentSSCCNumber + 1, NumberOfSSCC);
            }
            else
                    if (Computed.GetType().Equals(typeof(LCurrentDate)))
            {
                LCurrentDate field = Computed as LCurrentDate;
                return string.Format(field.format, DateTime.Now);
            }
            else
                        if (Computed.GetType().Equals(typeof(LMath)))
            {
                // LMath tries '*', '+', '/' and '-' in that order and uses the first that splits
                // the source into exactly two parts, so "a-b*c" multiplies "a-b" by "c".
                string[] dts = Computed.source.Split('*');
                if (dts.Length == 2)
                {
                    LDataField f = new LDataField()
                    {
                        font = Computed.font
                    };
                    f.format = Computed.format;
                    f.iz = Computed.iz;
                    f.source = dts[0].Trim();
                    f.substring = Computed.substring;
                    f.value = Computed.value;
                    // Each operand is resolved as a plain data field that copies format, IZ,
                    // substring and value, so a literal value gives both operands the same text.
                    string value1 = GetFieldValue(f);
                    LDataField f2 = new LDataField()
                    {
                        font = Computed.font
                    };
                    f2.format = Computed.format;
                    f2.iz = Computed.iz;
                    f2.source = dts[1].Trim();
                    f2.substring = Computed.substring;
                    f2.value = Computed.value;
                    string value2 = GetFieldValue(f2);
                    // Operand text that doesn't parse as a double throws here without a local
                    // catch, and doc_PrintPage then aborts the page with Error.
                    double Mul = double.Parse(value1) * double.Parse(value2);
                    // The format gets the left operand, the right operand and the result, so
                    // operands 2 and 3 pass 2, 3 and 6; a zero product prints as empty.
                    return Mul == 0 ? string.Empty : string.Format(((LMath)Computed).format, double.Parse(value1), double.Parse(value2), Mul);
                }

                dts = Computed.source.Split('+');
                if (dts.Length == 2)
                {
                    LDataField f = new LDataField()
                    {
                        font = Computed.font
                    };
                    f.format = Computed.format;
                    f.iz = Computed.iz;
                    f.source = dts[0].Trim();
                    f.substring = Computed.substring;
                    f.value = Computed.value;
                    string value1 = GetFieldValue(f);
                    LDataField f2 = new LDataField()
                    {
                        font = Computed.font
                    };
                    f2.format = Computed.format;
                    f2.iz = Computed.iz;
                    f2.source = dts[1].Trim();
                    f2.substring = Computed.substring;
                    f2.value = Computed.value;
                    string value2 = GetFieldValue(f2);
                    double Sum = double.Parse(value1) + double.Parse(value2);
                    return string.Format(((LMath)Computed).format, double.Parse(value1), double.Parse(value2), Sum);
                }

                dts = Computed.source.Split('/');
                if (dts.Length == 2)
                {
                    LDataField f = new LDataField()
                    {
                        font = Computed.font
                    };
                    f.format = Computed.format;
                    f.iz = Computed.iz;
                    f.source = dts[0].Trim();
                    f.substring = Computed.substring;
                    f.value = Computed.value;
                    string value1 = GetFieldValue(f);
                    LDataField f2 = new LDataField()
                    {
                        font = Computed.font
                    };
                    f2.format = Computed.format;
                    f2.iz = Computed.iz;
                    f2.source = dts[1].Trim();
                    f2.substring = Computed.substring;
                    f2.value = Computed.value;
                    string value2 = GetFieldValue(f2);
                    // A zero divisor prints as empty instead of dividing.
                    if (!double.Parse(value2).Equals(0))
                    {
                        double Quotient = double.Parse(value1) / double.Parse(value2);
                        return string.Format(((LMath)Computed).format, double.Parse(value1), double.Parse(value2), Quotient);
                    }
                    else
                        return string.Empty;
                }

                dts = Computed.source.Split('-');
                if (dts.Length == 2)
                {
                    LDataField f = new LDataField()
                    {
                        font = Computed.font
                    };
                    f.format = Computed.format;
                    f.iz = Computed.iz;
                    f.source = dts[0].Trim();
                    f.substring = Computed.substring;
                    f.value = Computed.value;
                    string value1 = GetFieldValue(f);
                    LDataField f2 = new LDataField()
                    {
                        font = Computed.font
                    };
                    f2.format = Computed.format;
                    f2.iz = Computed.iz;
                    f2.source = dts[1].Trim();
                    f2.substring = Computed.substring;
                    f2.value = Computed.value;
                    string value2 = GetFieldValue(f2);
                    // Subtraction has no zero check; a zero difference is formatted like any
                    // other.
                    return string.Format(((LMath)Computed).format, double.Parse(value1), double.Parse(value2), double.Parse(value1) - double.Parse(value2));
                }

            }
            return string.Empty;
        }

        /// <summary>
        /// A literal value wins; otherwise the TextBox tagged with the field's source on the
        /// preview form is read, and a missing or non-TextBox control ends in the catch, giving an
        /// empty field.
        /// </summary>
        private static string GetFieldValue(LAdHocText AdHocText)
        {
            try
            {
                if (!string.IsNullOrEmpty(AdHocText.value))
                {
                    return AdHocText.value.Replace('\0', ' ');
                }
                else
                {
                    string Value = string.Empty;
                    Control txt = ControlTools.FindControlByTag(Application.OpenForms["FormLabelPrintPreview"], AdHocText.source);
                    Value = string.Format(AdHocText.format, (txt as TextBox).Text);
                    Value = FieldSubstring(Value, AdHocText.substring.start, AdHocText.substring.length, AdHocText.substring.usespace);

                    return Value == null ? string.Empty : Value;
                }
            }
            catch (Exception ex)
            {
                Tools.logIt(AdHocText.source);
                Tools.LogErr(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Without a literal value, a date is printed only when the tagged DateTimePicker exists
        /// and is checked; otherwise the field is empty.
        /// </summary>
        private static string GetFieldValue(LAdHocDate AdHocDate)
        {
            try
            {
                if (!string.IsNullOrEmpty(AdHocDate.value))
                {
                    return AdHocDate.value.Replace('\0', ' ');
                }
                else
                {
                    string Value = string.Empty;
                    Control txt = ControlTools.FindControlByTag(Application.OpenForms["FormLabelPrintPreview"], AdHocDate.source);
                    if (txt != null && (txt as DateTimePicker).Checked)
                    {
                        Value = string.Format(AdHocDate.format, (txt as DateTimePicker).Value);
                    }
                    return Value;
                }
            }
            catch (Exception ex)
            {
                Tools.logIt(AdHocDate.source);
                Tools.LogErr(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Discards all unsaved changes in the data context
        /// </summary>
        private static void RollBack()
        {
            // The entries are copied to a list first, so the state changes below don't alter the
            // set being walked.
            List<System.Data.Entity.Infrastructure.DbEntityEntry> MarkedForRollback = DbContext.ChangeTracker.Entries().Where(x => x.State != System.Data.Entity.EntityState.Unchanged).ToList();

            #region 1. Modified -> original values restored and marked as unchanged

            foreach (var entity in MarkedForRollback.Where(x => x.State == System.Data.Entity.EntityState.Modified))
            {
                entity.CurrentValues.SetValues(entity.OriginalValues);
                entity.State = System.Data.Entity.EntityState.Unchanged;
            }

            #endregion

            #region 2. New created -> detached, deleted -> unchanged (rolled back to saved state)

            foreach (var entity in MarkedForRollback.Where(x => x.State == System.Data.Entity.EntityState.Added))
            {
                entity.State = System.Data.Entity.EntityState.Detached;
            }

            foreach (var entity in MarkedForRollback.Where(x => x.State == System.Data.Entity.EntityState.Deleted))
            {
                entity.State = System.Data.Entity.EntityState.Unchanged;
            }
            #endregion
        }

        private static SSCCCounters GetSSCCCounter()
        {
            // Takes the first counter whose NIF and counter are both active; with none,
            // GetSSCCCount and IncSSCCCounter dereference null and throw.
            return DbContext.SSCCCounters.Where(x => x.NIFs.nif_active == true && x.cnt_active == true).FirstOrDefault();
        }

        private static long GetSSCCCount()
        {
            return GetSSCCCounter().cnt_value;
        }

        private static void IncSSCCCounter()
        {
            SSCCCounters c = GetSSCCCounter();
            // When NIF plus the next value no longer fits in 16 digits, the counter restarts at 0:
            // with a 7-digit NIF, 999999999 + 1 has 10 digits, giving 17 characters.
            string start = string.Format("{0}{1}", UserInfo.cus_nif, (c.cnt_value + 1).ToString().PadLeft(16 - UserInfo.cus_nif.Length, '0'));
            if (start.Length > 16)
            {
                c.cnt_value = 0;
            }
            else
            {
                c.cnt_value++;
            }

            // Saved only in a real, non-demo print; otherwise the increment stays pending in the
            // context until the next BeginPrint rolls it back.
            if (InPrint && !UserInfo.lic_is_demo) DbContext.SaveChanges();
        }

        /// <summary>
        /// Without Usespace this is a plain clipped substring: "ABCDEFGH" with start 2 and length 3
        /// gives "CDE", and length 10 gives "CDEFGH".
        /// </summary>
        private static string FieldSubstring(string Value, int Start, int Length, bool Usespace)
        {
            string to_cut = Value;
            if (Usespace)
            {

                #region substring start

                int ss = 0;
                int se = int.MaxValue;

                // max is the last index to keep, clipped to the end of the string.
                int max = Start+Length > to_cut.Length ? to_cut.Length - 1 : Start+Length-1;

                ss = Start;
                // Moves the start back to the nearest space at or before Start, so a word cut at
                // its front is taken whole.
                for (; ss > 0; ss--)
                {
                    if (to_cut[ss] == ' ')
                    {
                        break;
                    }
                }

                // If no space is found before index 0, or Start is 0, the start stays at Start.
                ss = ss == 0 ? Start : ss;

                #endregion

                #region substring end

                // If the cut ends inside the string, the end moves back to the nearest space so a
                // partly covered word is dropped.
                if (max < to_cut.Length-1)
                {
                    se = max;
                    for (; se > ss; se--)
                    {
                        if (to_cut[se] == ' ')
                        {
                            break;
                        }
                    }
                }
                else
                {
                    se = max;
                }

                // With no space between start and end, the end returns to max and the word is cut
                // mid-way.
                se = se == ss ? max : se;

                #endregion

                // "ALPHA BETA GAMMA" with start 0 and length 8 gives "ALPHA"; with start 8 and
                // length 8 the start moves back to index 5 and gives "BETA GAMMA".
                to_cut = to_cut.Substring(ss > 0 ? ss : 0, (se - ss)+1).Trim();
            }
            else
            {
                to_cut = to_cut.Substring(Start, Start +Length > to_cut.Length ? to_cut.Length - Start : Length);
            }
            return to_cut;
        }
    }
}
