/*
 * Prints one label from a loaded template on a named printer. The constructor checks the printer,
 * loads the template and sets the paper size and orientation on a PrintDocument. Print then raises
 * BeginPrint, which resets the page count, and doc_PrintPage, which draws in millimetres the
 * footer, text fields, barcode rows, lines and rectangles, and an optional QR code. Field text
 * comes from GetFieldValue: a literal value, an AI value or a description line, with the first
 * product's dictionaries taking precedence over the label's own, then cut by FieldSubstring. The
 * QR code encodes the label's AIs followed by those of every product.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Drawing = System.Drawing;
using Printing = System.Drawing.Printing;
using System.Drawing.Text;
using ZXing;
using ZXing.Common;

namespace SelneVio
{
    public class LabelClass
    {

        /// <summary>
        /// Label-level AI values. They are the fallback when the first product lacks an AI, and
        /// they form the first segment of the QR string.
        /// </summary>
        public Dictionary<string, string> AIs = new Dictionary<string, string>();
        /// <summary>
        /// Label-level description lines, used when the first product has no line for a field's
        /// source.
        /// </summary>
        public Dictionary<string, string> DescriptionLines = new Dictionary<string, string>();
        /// <summary>
        /// Fields are read from index 0 only, so AI and description lookups need at least one
        /// product; every product is appended to the QR string.
        /// </summary>
        public List<ProductClass> Products = new List<ProductClass>();
        private System.Drawing.Printing.PrintDocument CurrentDocument;
        private System.Drawing.Printing.PaperSize CurrentPaperSize;
        /// <summary>
        /// PageWidth and PageHeight are in hundredths of an inch, as PaperSize reports them;
        /// PaperSetUp fills them and swaps them for landscape.
        /// </summary>
        private int PageWidth = 0;
        private int PageHeight = 0;
        private string currentPrinter;
        private EtLogModel.LTemplate currentTemplate;
        /// <summary>
        /// Reset by BeginPrint and raised once per page, so that doc_PrintPage can decide whether
        /// another page follows.
        /// </summary>
        int LabelCount = 0;
        
        /// <summary>
        /// Throws EtLogException if the printer is not valid or the template cannot be loaded.
        /// </summary>
        public LabelClass(string TemplateName, string PrinterName)
        {
            Prepare(TemplateName, PrinterName);
        }

        public void Print()
        {
            CurrentDocument.Print();
        }

        /// <summary>
        /// The order matters: the document must exist before the CurrentPrinter setter writes its
        /// PrinterName, and PaperSetUp reads the printer's paper list and the template.
        /// </summary>
        private void Prepare(string TemplateName, string PrinterName)
        {
            if (CurrentDocument != null)
                CurrentDocument.Dispose();

            CurrentDocument = new Printing.PrintDocument();
            // Removing the handler before adding it keeps the PrintPage handler from being
            // attached twice to the same document.
            CurrentDocument.PrintPage -= new Printing.PrintPageEventHandler(doc_PrintPage);
            CurrentDocument.PrintPage += new Printing.PrintPageEventHandler(doc_PrintPage);
            CurrentDocument.BeginPrint += new Printing.PrintEventHandler(CurrentDocument_BeginPrint);
            // Margins are zero and the origin is not moved to them, so drawing is placed from the
            // page edge; the printer's hard margins are subtracted from the label size instead.
            CurrentDocument.OriginAtMargins = false;
            CurrentDocument.DefaultPageSettings.Margins.Bottom = 0;
            CurrentDocument.DefaultPageSettings.Margins.Top = 0;
            CurrentDocument.DefaultPageSettings.Margins.Left = 0;
            CurrentDocument.DefaultPageSettings.Margins.Right = 0;

            CurrentPrinter = PrinterName;
            // A null result from Load reaches the CurrentTemplate setter, which throws.
            CurrentTemplate = new EtLogModel.LTemplate().Load(TemplateName);
            PaperSetUp();
        }

        void CurrentDocument_BeginPrint(object sender, Printing.PrintEventArgs e)
        {
            LabelCount = 0;
        }

        /// <summary>
        /// Draws a single label per call, with every coordinate in millimetres relative to the
        /// label's top-left corner.
        /// </summary>
        void doc_PrintPage(object sender, Printing.PrintPageEventArgs e)
        {
            e.Graphics.PageUnit = Drawing.GraphicsUnit.Millimeter;
            // Hard margins come in hundredths of an inch; for example 25 becomes 25 / 100 × 25.4 =
            // 6.35 mm.
            float HardMarginX = e.PageSettings.PrinterSettings.DefaultPageSettings.HardMarginX / 100f * 25.4f;
            float HardMarginY = e.PageSettings.PrinterSettings.DefaultPageSettings.HardMarginY / 100f * 25.4f;

            // Column and row stay 0, so StartX and StartY are 0 and the label is drawn at the
            // top-left of the page.
            int CurrentColumn = 0;
            int CurrentRow = 0;
            // For example, a page 400 hundredths wide with 2 columns and a 6.35 mm hard margin
            // gives 101.6 / 2 − 6.35 = 44.45 mm.
            float LabelWidth = (float)(PageWidth / 100d * 25.4 / CurrentTemplate.pagesetup.columns) - HardMarginX;
            float LabelHeight = (float)(PageHeight / 100d * 25.4 / CurrentTemplate.pagesetup.rows) - HardMarginY;
            float StartX = LabelWidth * CurrentColumn;
            float StartY = LabelHeight * CurrentRow;
            float FooterY = StartY +CurrentTemplate.pagesetup.footer ;

            //footer
            e.Graphics.DrawLine(new Drawing.Pen(Drawing.Brushes.Black, 0.05f), new PointF(StartX, FooterY), new PointF(StartX + 50, FooterY));
            DrawText(e.Graphics, "EtLog © Example Labs", new Drawing.Font("Calibri", 4), Brushes.Black, new PointF(StartX + 4, FooterY));

            // Each text field is resolved against product 0; a field whose lookup fails prints as
            // an empty string.
            foreach (var field in this.CurrentTemplate.datafields)
            {
                // Dynamic binding reaches the font, position and other members of the field's
                // concrete type.
                dynamic dataField = Convert.ChangeType(field, field.GetType());
                string value = this.GetFieldValue(dataField, 0);
                var fontStyle = dataField.font.bold ? Drawing.FontStyle.Bold: Drawing.FontStyle.Regular;
                DrawText(e.Graphics, value, new Drawing.Font(dataField.font.name, dataField.font.size, fontStyle), Brushes.Black, new PointF(dataField.position.X + StartX, dataField.position.Y + StartY));
            }

            foreach (EtLogModel.LBarCodeRow row in this.CurrentTemplate.barcoderows)
            {
                Dictionary<string, string> barcodeData = new Dictionary<string, string>();
                string keyvalueString = string.Empty;

                // Sorting by order happens in place on the template's own list, and fixes the
                // sequence of the human-readable text.
                row.barcodes.Sort((x, y) => x.order.CompareTo(y.order));

                foreach (EtLogModel.LDataFieldBase barcode in row.barcodes)
                {
                    dynamic barcodeField = Convert.ChangeType(barcode, barcode.GetType());

                    // An empty AI in any row stops the whole page.
                    if (string.IsNullOrEmpty(barcodeField.iz))
                        throw new ArgumentNullException(string.Format("Empty AI found. Source:{0}, value:{1}",barcodeField.source, barcodeField.value));

                    string value = this.GetFieldValue(barcodeField, 0);

                    // Code128 rows show the plain values run together; other types show each value
                    // as "(AI)value".
                    keyvalueString += string.IsNullOrEmpty(barcodeField.iz) || row.type == EtLogModel.CodeType.Code128 ? string.Format("{0}", value) : string.Format("({0}){1}", barcodeField.iz, value);

                    // Two barcodes with the same AI in one row make Add throw, which ends the
                    // page.
                    barcodeData.Add((string)barcodeField.iz, value);

                }
                    int dpiX = (int)e.Graphics.DpiX;
                    int dpiY = (int)e.Graphics.DpiY;
                    // A null image skips both the drawing and the label text for that row; the
                    // using statement disposes the image.
                    using (var barcodeImage = ILiMBarcoder.Barcoder.GetImage(barcodeData, row.module, row.height, dpiX, dpiY, row.type))
                    if (barcodeImage != null)
                    {
                        float xPosition = 0;

                        switch (row.align)
                        {
                            case EtLogModel.AlignX.left: xPosition = StartX;
                                break;
                            // Pixel sizes become millimetres through the graphics resolution: 300
                            // px at 300 dpi is 300 / 300 × 25.4 = 25.4 mm, so centring starts 12.7
                            // mm left of the label's middle.
                            case EtLogModel.AlignX.center: xPosition = StartX + LabelWidth / 2f - (barcodeImage.Width / 2 / e.Graphics.DpiX * 25.4f);
                                break;
                            case EtLogModel.AlignX.right : xPosition = StartX + LabelWidth - barcodeImage.Width / e.Graphics.DpiX * 25.4f;
                                break;
                            // Any other alignment value uses the template's own X position.
                            default: xPosition = row.position.X + StartX;
                                break;
                        }
                        // The image is drawn before the width check, so an oversized barcode is
                        // already on the page when the exception is thrown. Its size is given in
                        // millimetres: libgdiplus (Mono) takes the pixels of an image drawn at a
                        // point for page units.
                        e.Graphics.DrawImage(barcodeImage, xPosition, row.position.Y + StartY, barcodeImage.Width / e.Graphics.DpiX * 25.4f, barcodeImage.Height / e.Graphics.DpiY * 25.4f);

                        // The check is whether the barcode's right edge plus a margin extends past
                        // the label's right edge.
                        if (xPosition + barcodeImage.Width / e.Graphics.DpiX * 25.4f + HardMarginY > StartX + LabelWidth)
                            throw new EtLogException("Barcode too large.");

                        if (row.barcodelabel.visible)
                        {
                            Drawing.FontStyle fStyle = row.barcodelabel.font.bold ? Drawing.FontStyle.Bold : Drawing.FontStyle.Regular;
                            var barcodeFont = new Drawing.Font(row.barcodelabel.font.name, row.barcodelabel.font.size, fStyle);
                            var stringsSize = MeasureText(keyvalueString, barcodeFont);

                            float barcodeWidth = barcodeImage.Width / (e.Graphics.DpiX / 25.4f);

                            // The text is centred under the barcode, which is row.height below the
                            // row's Y position. For example, a 33.9 mm barcode with 20 mm of text
                            // starts the text at xPosition + 16.95 − 10.
                            DrawText(e.Graphics, keyvalueString, barcodeFont, Drawing.Brushes.Black, new PointF(xPosition + barcodeWidth / 2f - stringsSize.Width / 2f, row.position.Y + StartY + row.height));
                        }
                    }
                }

            foreach (EtLogModel.LGraphics graph in this.CurrentTemplate.graphics)
            {
                // The type check is exact, so a subclass of LLine or LRectangle is not drawn.
                if (graph.GetType().Equals(typeof(EtLogModel.LLine)))
                {
                    EtLogModel.LLine l = graph as EtLogModel.LLine;
                    e.Graphics.DrawLine(new Drawing.Pen(Brushes.Black, l.linewidth), new PointF(l.start.X + StartX, l.start.Y + StartY), new PointF(l.end.X + StartX, l.end.Y + StartY));
                }

                if (graph.GetType().Equals(typeof(EtLogModel.LRectangle)))
                {
                    EtLogModel.LRectangle r = graph as EtLogModel.LRectangle;
                    // The rectangle's dimensions give width and height in millimetres from its
                    // upper-left corner.
                    e.Graphics.DrawRectangle(new Drawing.Pen(Brushes.Black, r.linewidth), r.leftupper.X + StartX, r.leftupper.Y + StartY, r.dimensions.X, r.dimensions.Y);
                }
            }

            if (this.CurrentTemplate.qrcode != null)
            {
                int dpiX = (int)e.Graphics.DpiX;
                int dpiY = (int)e.Graphics.DpiY;
                // The QR size in millimetres is converted to device pixels; at 300 dpi a 20 mm
                // code is 300 / 25.4 × 20 = 236.2, rounded to 236 px.
                var qrImage = GetImage((int)Math.Round(dpiX / 25.4f * this.CurrentTemplate.qrcode.size), (int)Math.Round(dpiY / 25.4f * this.CurrentTemplate.qrcode.size), dpiX, dpiY);

                float xPosition = 0;
                switch (this.CurrentTemplate.qrcode.align)
                {
                    case EtLogModel.AlignX.left:
                        xPosition = StartX;
                        break;
                    case EtLogModel.AlignX.center:
                        xPosition = StartX + LabelWidth / 2f - (qrImage.Width / 2 / e.Graphics.DpiX * 25.4f);
                        break;
                    case EtLogModel.AlignX.right:
                        xPosition = StartX + LabelWidth - qrImage.Width / e.Graphics.DpiX * 25.4f;
                        break;
                    default:
                        xPosition = this.CurrentTemplate.qrcode.position.X + StartX;
                        break;
                }

                // The destination size is converted back to millimetres, so the code is printed at
                // about the size the template asks for.
                e.Graphics.DrawImage(qrImage, xPosition, this.CurrentTemplate.qrcode.position.Y + StartY, qrImage.Width / e.Graphics.DpiX * 25.4f, qrImage.Height / e.Graphics.DpiY * 25.4f);
                qrImage.Dispose();
            }
            
            LabelCount++;

            // BeginPrint sets the count to 0, so after the first page it is 1 and the job ends
            // with that page.
            if (LabelCount >= 1) 
            {
                e.HasMorePages = false;
            }
            else
            {
                e.HasMorePages = true;
            }
        }

        /// <summary>
        /// Draws the text with its top left corner at the point, in the page units of the graphics.
        /// libgdiplus (Mono) takes the point of DrawString in device units but honours the world
        /// transform, so the point is given by the transform.
        /// </summary>
        public static void DrawText(Drawing.Graphics graphics, string text, Drawing.Font font, Drawing.Brush brush, PointF point)
        {
            // Saving and restoring the state keeps the translation from shifting anything drawn
            // later.
            Drawing.Drawing2D.GraphicsState state = graphics.Save();
            graphics.TranslateTransform(point.X, point.Y);
            graphics.DrawString(text, font, brush, 0, 0);
            graphics.Restore(state);
        }

        /// <summary>
        /// The size of the text in millimetres. libgdiplus (Mono) measures in device units whatever
        /// the page unit, so the text is measured on a bitmap and turned into millimetres by its
        /// resolution.
        /// </summary>
        public static SizeF MeasureText(string text, Drawing.Font font)
        {
            // The 1×1 bitmap exists only to supply a Graphics object and a resolution to measure
            // against.
            using (var bitmap = new Drawing.Bitmap(1, 1))
            using (var graphics = Drawing.Graphics.FromImage(bitmap))
            {
                SizeF size = graphics.MeasureString(text, font);
                return new SizeF(size.Width / graphics.DpiX * 25.4f, size.Height / graphics.DpiY * 25.4f);
            }
        }

        /// <summary>
        /// Renders ToQRString as a QR code of the given pixel size. The caller owns and disposes
        /// the returned bitmap.
        /// </summary>
        public Image GetImage(int width, int height, int DpiX, int DpiY)
        {
            var barcodeWriter = new BarcodeWriter
                       {
                           Format = BarcodeFormat.QR_CODE,
                           Options = new EncodingOptions
                           {
                               Height = height,
                               Width = width
                           },
                           Renderer = new ZXing.Rendering.BitmapRenderer()
                       };

            
            Drawing.Bitmap bitmap;
            // The writer's bitmap is copied and then disposed, so only the copy outlives this
            // method.
            using (var written = barcodeWriter.Write(ToQRString()))
                bitmap = new Drawing.Bitmap(written);
            // Setting the resolution to the printer's dpi makes the image's pixel size correspond
            // to the intended millimetres.
            bitmap.SetResolution(DpiX, DpiY);

            return bitmap;

        }

        /// <summary>
        /// Builds one "keys#length#values" segment for the label and then one for each product. The
        /// keys hold each AI and its offset into the concatenated values. For example, AIs
        /// {"00":"123","01":"45678"} give "0,0,01,3#8#12345678".
        /// </summary>
        private string ToQRString()
        {
            string result = string.Empty;
            string keys = string.Empty;
            string values = string.Empty;
            int offset = 0;

            foreach (var ai in AIs)
            {
                keys += string.IsNullOrEmpty(keys) ? "" : ",";
                // Only in the label segment is AI "00" shortened to "0"; product keys are written
                // as they stand.
                keys += ai.Key == "00" ? "0": ai.Key;
                keys += ",";
                keys += offset.ToString();

                values += ai.Value;
                offset += ai.Value.Length;
            }

            // With no label AIs this segment is just "#0#".
            result += string.Format("{0}#{1}#{2}", keys, values.Length, values);

            foreach (var product in Products)
            {
                keys = string.Empty;
                values = string.Empty;
                offset = 0;

                foreach (var ai in product.AIs)
                {
                    keys += string.IsNullOrEmpty(keys) ? "" : ",";
                    keys += ai.Key;
                    keys += ",";
                    keys += offset.ToString();

                    values += ai.Value;
                    offset += ai.Value.Length;
                }

                // Segments are joined with no separator, so a reader relies on each segment's
                // length field to find the next one.
                result += string.Format("{0}#{1}#{2}", keys, values.Length, values);

            }
            
            return result;
        }

        /// <summary>
        /// Setting the printer validates it first and only then writes the name into the current
        /// document's settings, so CurrentDocument must already exist.
        /// </summary>
        private string CurrentPrinter
        {
            get
            {
                return this.currentPrinter;
            }

            set
            {
                this.currentPrinter = value;

                if (IsPrinterValid(this.currentPrinter))
                {
                    this.CurrentDocument.PrinterSettings.PrinterName = this.currentPrinter;
                }
                else
                {
                    // The field is cleared before throwing, so a failed set leaves no printer name
                    // behind.
                    this.currentPrinter = null;
                    throw new EtLogException(String.Format("Printer {0} not found.", value));
                }
            }
        }

        private EtLogModel.LTemplate CurrentTemplate
        {
            get
            {
                return this.currentTemplate;
            }
            set
            {
                if (value != null)
                {
                    this.currentTemplate = value;
                }
                else
                {
                    // This runs while the old template is still in place; on the first load
                    // there is none, and the message names no path.
                    throw new EtLogException("Can't find template " + this.currentTemplate?.lastPathUsed);
                }
            }
        }
        
        /// <summary>
        /// Chooses the paper from the template, applies it to both the printer's and the document's
        /// default page settings, and derives the page size in hundredths of an inch.
        /// </summary>
        private void PaperSetUp()
        {
            this.CurrentPaperSize = null;

            if (CurrentTemplate.pagesetup.format.ToUpper() == "CUSTOM")
            {
                // "CUSTOM" matches in any case. Millimetres are converted to hundredths of an inch
                // and truncated, so 100 mm becomes 393.
                this.CurrentPaperSize = new Printing.PaperSize("Custom",(int)(CurrentTemplate.pagesetup.width / 25.4f * 100f), (int)(CurrentTemplate.pagesetup.height/25.4f * 100f)); 
            }
            else
            {
                foreach (System.Drawing.Printing.PaperSize size in this.CurrentDocument.PrinterSettings.PaperSizes)
                {
                    // Named formats must match the printer's paper name exactly, including case;
                    // with no match the paper size stays null.
                    if (size.PaperName == CurrentTemplate.pagesetup.format)
                    {
                        this.CurrentPaperSize = size;
                        break;
                    }
                }
            }

            this.CurrentDocument.PrinterSettings.DefaultPageSettings.PaperSize= this.CurrentPaperSize;
            this.CurrentDocument.PrinterSettings.DefaultPageSettings.Landscape = this.CurrentTemplate.pagesetup.landscape;

            this.CurrentDocument.DefaultPageSettings.PaperSize = this.CurrentDocument.PrinterSettings.DefaultPageSettings.PaperSize;
            this.CurrentDocument.DefaultPageSettings.Landscape = this.CurrentTemplate.pagesetup.landscape;

            // In landscape the paper's height becomes the page width, so the label grid follows
            // the rotated page.
            if (this.CurrentTemplate.pagesetup.landscape)
            {
                this.PageWidth = this.CurrentDocument.DefaultPageSettings.PaperSize.Height;
                this.PageHeight = this.CurrentDocument.DefaultPageSettings.PaperSize.Width;
            }
            else
            {
                this.PageWidth = this.CurrentDocument.DefaultPageSettings.PaperSize.Width;
                this.PageHeight = this.CurrentDocument.DefaultPageSettings.PaperSize.Height;
            }

            // Both the document and the printer defaults get the same form-source paper source.
            this.CurrentDocument.DefaultPageSettings.PaperSource = new Printing.PaperSource() { RawKind = (int)Printing.PaperSourceKind.FormSource };
            this.CurrentDocument.PrinterSettings.DefaultPageSettings.PaperSource = new Printing.PaperSource() { RawKind = (int)Printing.PaperSourceKind.FormSource };
        }

        /// <summary>
        /// Validates the name on a throwaway document, so the real document's settings are
        /// untouched.
        /// </summary>
        private bool IsPrinterValid(string PrinterName)
        {
            using (System.Drawing.Printing.PrintDocument prnDocument = new System.Drawing.Printing.PrintDocument())
            {
                prnDocument.PrinterSettings.PrinterName = PrinterName;
                return prnDocument.PrinterSettings.IsValid;
            }
        }

        /// <summary>
        /// The text is chosen from the first non-empty of three sources in this order: the field's
        /// literal value, its AI value, and its description line. The result is then cut by the
        /// field's substring settings.
        /// </summary>
        private string GetFieldValue(EtLogModel.LDataFieldBase DataField, int ProductIndex)
        {
            string result = string.Empty;
            try
            {
                dynamic dataField = Convert.ChangeType(DataField, DataField.GetType());
                
                if (!string.IsNullOrEmpty(dataField.value))
                    result = dataField.value.Replace('\0',' ');

                if (string.IsNullOrEmpty(result)) 
                {
                    if (!string.IsNullOrEmpty(dataField.iz))
                        result = this.GetIZValue(dataField, ProductIndex);
                }

                if (string.IsNullOrEmpty(result))
                {
                    if (!string.IsNullOrEmpty(dataField.source))
                        result = this.GetDescriptionValue(dataField, ProductIndex);
                }

                return FieldSubstring(result, dataField.substring.start, dataField.substring.length, dataField.substring.usespace);
            }
            catch (Exception)
            {
                return string.Empty;
            }

        }

        private string GetDescriptionValue(EtLogModel.LDataFieldBase field, int ProductIndex)
        {
            string result = string.Empty;

            // A product's description line takes precedence over a label-level line with the same
            // source.
            if (Products[ProductIndex].DescriptionLines.ContainsKey(field.source))
            {
                result = Products[ProductIndex].DescriptionLines[field.source];
            }
            else
            {
                if (this.DescriptionLines.ContainsKey(field.source))
                {
                    result = this.DescriptionLines[field.source];
                }
            }

            return result;
        }

        private string GetIZValue(EtLogModel.LDataFieldBase field, int ProductIndex)
        {
            string result = string.Empty;

            if (Products[ProductIndex].AIs.ContainsKey(field.iz))
            {
                result = Products[ProductIndex].AIs[field.iz];
            }
            else
            {
                if (AIs.ContainsKey(field.iz))
                {
                    result = AIs[field.iz];
                }
            }

            // For AI 01 or 02 with a 13-character substring, a 14-character value that starts with
            // '0' loses that digit, so "04012345678901" becomes "4012345678901".
            switch (field.iz)
            {
                case "01":
                    if (field.substring.length == 13)
                    {
                        if (result.Length == 14 && result[0] == '0')
                            result = result.Substring(1,13);
                    }
                    break;
                case "02":
                    if (field.substring.length == 13)
                    {
                        if (result.Length == 14 && result[0] == '0')
                            result = result.Substring(1, 13);
                    }
                    break;
            }

            return result;
        }

        /// <summary>
        /// Without Usespace this is a clamped substring. With Usespace the window is widened back
        /// to a space before Start and shrunk back to the last space before its end, so that words
        /// are not cut, and the result is trimmed.
        /// </summary>
        private static string FieldSubstring(string Value, int Start, int Length, bool Usespace)
        {
            string result = Value;

            if (Usespace)
            {
                int start = 0, stop = Int32.MaxValue;
                // len is the window's last index, clamped to the string's last index.
                int len = Start + Length > result.Length ? result.Length - 1 : Start + Length - 1;

                for (start = Start; start > 0; start--)
                {
                    if (result[start] == ' ')
                    {
                        break;
                    }
                }

                // If no space is found before Start, the start stays at Start and the first word
                // may be cut.
                start = start == 0 ? Start : start;

                if (len < result.Length - 1)
                {
                    for (stop = len; stop > start; stop--)
                    {
                        if (result[stop] == ' ')
                        {
                            break;
                        }
                    }
                }
                else 
                {
                    stop = len;
                }

                // If no space is found inside the window, the cut falls at len, in the middle of a
                // word.
                stop = stop == start ? len : stop;

                // For example, "HELLO WORLD FOO" with Start 8 and Length 5: start moves back to
                // the space at 5, stop moves back to the space at 11, and Substring(5, 7) is "
                // WORLD ", trimmed to "WORLD".
                result = result.Substring(start > 0 ? start : 0, stop - start + 1).Trim();
            }
            else
            {
                // For example, "ABCDEFGH" with Start 2 and Length 10 takes 8 − 2 = 6 characters,
                // giving "CDEFGH".
                result = result.Substring(Start, Start + Length > result.Length ? result.Length - Start: Length);
            }

            return result;
        }
    }
}
