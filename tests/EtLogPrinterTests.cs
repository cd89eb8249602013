/*
 * Tests the label printer's document: building it from a template, a product and a recipient, then
 * running it either to a print preview or to a real print that pdftotext reads back. The shared
 * helpers read the active SSCC counter, rebuild the SSCC expected for a counter value, and set the
 * printer's static job sizes. Each test first starts the desktop in demo mode and sets the
 * PrintFinished callback to catch the final status. The preview run leaves the stored counter
 * where it was. The real print advances the counter, lowers the demo allowance and writes one log
 * row per SSCC.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using EtLogLaserPrint;
using EtLogModel;
using TaltaLin;
using Xunit;

public class EtLogPrinterTests
{
    /// <summary>
    /// These values appear in the expected output: 12 items per package gives the "3712" in the
    /// first symbol, and 12 × 1.5 gives the "18 kg" on the label.
    /// </summary>
    static readonly Products Product = new Products { prod_name = "Test product", prod_gtin = "05901234123457", prod_numberinpackage = 12, prod_netweight = 1.5m, prod_symbol = "TP-1" };
    static readonly Companies Recipient = new Companies { com_short_name = "Recipient Ltd", com_addr_city = "Gdansk" };

    public static long StoredCounter()
    {
        // Single throws unless exactly one active counter belongs to an active NIF, so the
        // database must hold exactly one such pair.
        using (var db = new EtLogEntities())
            return db.SSCCCounters.Single(c => c.NIFs.nif_active == true && c.cnt_active).cnt_value;
    }

    public static string Sscc(long counter)
    {
        // Counter 17 gives "0" + "5900009933" + "000017", 17 digits in all. PadLeft never
        // shortens, so a counter above six digits makes the number longer.
        string number = "0" + "5900009933" + counter.ToString().PadLeft(6, '0');
        // The helper gets the number with a "0" appended, and the digit it returns becomes the
        // 18th character.
        return number + NorveNex.GS1Tools.CalcControlDigit(number + "0");
    }

    static void Build(LTemplate template, int ssccs)
    {
        EtLogPrinter.BuildDocument(template, Product, Recipient, "PDF");
        EtLogPrinter.NumberOfLabelsPerSSCC = template.LabelsPerSSCC;
        EtLogPrinter.NumberOfSSCC = ssccs;
        // The float cast keeps the fraction until Ceiling runs. With 5 labels and 2 per page,
        // integer division would give 2 pages, while 2.5 rounds up to 3.
        EtLogPrinter.Pages = (int)Math.Ceiling(ssccs * template.LabelsPerSSCC / (float)(template.pagesetup.columns * template.pagesetup.rows));
    }

    [Fact]
    public void PreviewAndPrintDrawTheLabelsAndGiveEachSSCCItsNumber()
    {
        Desktop.StartInDemoMode();
        using (Desktop.OpenPreviewInputs(new DateTime(2027, 3, 31), "001800", "L-42"))
            PreviewAndPrint();
    }

    static void PreviewAndPrint()
    {
        LTemplate template = new LTemplate().Load("Demo template 2x1");
        long counter = StoredCounter();
        int demoLimit = UserInfo.DemoSSCCCounter;
        long lastLog;
        using (var db = new EtLogEntities())
            lastLog = db.LabelsLog.Select(l => l.log_id).DefaultIfEmpty(0).Max();
        // This holds the last status passed to PrintFinished. It is reset before the second run so
        // that a status left from the preview cannot satisfy the later assert.
        PrintStatus? finished = null;
        EtLogPrinter.PrintFinished = status => finished = status;

        Build(template, 3);
        var preview = new PreviewPrintController();
        EtLogPrinter.CurrentDocument.PrintController = preview;
        // Printing through a PreviewPrintController only draws pages, so the counter is checked as
        // unchanged afterwards.
        EtLogPrinter.CurrentDocument.Print();

        Assert.Single(preview.GetPreviewPageInfo());
        Assert.Equal(PrintStatus.Empty, finished);
        Assert.Equal(4, EtLogPrinter.Symbols.Count);
        // Index 0 is the first barcode row: AI 02 with the GTIN, AI 15 with the entered date as
        // yyMMdd, and AI 37 with the product's 12.
        Assert.Equal("[FNC1]0205901234123457" + "15270331" + "3712", EtLogPrinter.Symbols[0]);
        // The preview already shows the next SSCC (counter + 1), even though nothing is stored
        // yet.
        Assert.Equal("[FNC1]00" + Sscc(counter + 1), EtLogPrinter.Symbols[2]);
        Assert.Equal("[FNC1]3102001800" + "10L-42", EtLogPrinter.Symbols[1]);
        Assert.Equal("TP-1", EtLogPrinter.Symbols[3]);
        Assert.Equal(counter, StoredCounter());

        finished = null;
        string pdf = Desktop.PrintToPdf(() =>
        {
            EtLogPrinter.CurrentDocument.PrintController = new StandardPrintController();
            EtLogPrinter.Print();
        });

        Assert.Equal(PrintStatus.Empty, finished);
        // Three SSCCs were printed, so the counter moved by 3 and the demo allowance dropped by 3.
        Assert.Equal(counter + 3, StoredCounter());
        Assert.Equal(demoLimit - 3, UserInfo.DemoSSCCCounter);
        using (var db = new EtLogEntities())
        {
            // Only rows newer than the highest log id read before printing are taken, so older log
            // entries do not disturb the check.
            var rows = db.LabelsLog.Where(l => l.log_id > lastLog).OrderBy(l => l.log_id).ToList();
            Assert.Equal(new[] { Sscc(counter + 1), Sscc(counter + 2), Sscc(counter + 3) }, rows.Select(l => l.log_sscc));
            Assert.All(rows, l => Assert.Equal("Recipient Ltd", l.log_company));
            // Each log row counts 2 labels, the template's labels per SSCC.
            Assert.All(rows, l => Assert.Equal(2, l.log_count));
        }
        string text = PdfText(pdf);
        Assert.Contains("Test product", text);
        Assert.Contains("Recipient Ltd", text);
        Assert.Contains("DEMO Sp. z o.o.", text);
        Assert.Contains("(00)" + Sscc(counter + 3), text);
        // 3 SSCCs × 2 labels give "etykieta 6/6", spread over the 3 pages named in "str. 3/3".
        Assert.Contains("SSCC 3/3", text);
        Assert.Contains("etykieta 6/6", text);
        Assert.Contains("str. 3/3", text);
        Assert.Contains("18 kg", text);
        Assert.Contains("LOT: L-42", text);
        Assert.Contains("DEMO", text);
        AssertAtTemplatePosition(pdf, "Recipient", template.datafields.OfType<LDataField>().First(f => f.source == "com_short_name"));
    }

    /// <summary>
    /// The word, the first that the PDF holds, starts within 1.5 mm of the field's position in the
    /// template (on the first label of a page without hard margins).
    /// </summary>
    public static void AssertAtTemplatePosition(string pdf, string word, LDataField field)
    {
        // With -bbox, pdftotext gives each word's box in points. The word goes into the pattern
        // unescaped. If nothing matches, double.Parse gets an empty group and throws instead of
        // failing an assert.
        Match box = Regex.Match(PdfText(pdf, "-bbox"), "xMin=\"([0-9.]+)\" yMin=\"([0-9.]+)\"[^>]*>" + word + "<");
        // 72 points make 25.4 mm, so a box at xMin 72 sits 25.4 mm from the left, in the
        // template's units.
        Assert.InRange(double.Parse(box.Groups[1].Value, CultureInfo.InvariantCulture) / 72 * 25.4, field.position.X - 1.5, field.position.X + 1.5);
        Assert.InRange(double.Parse(box.Groups[2].Value, CultureInfo.InvariantCulture) / 72 * 25.4, field.position.Y - 1.5, field.position.Y + 1.5);
    }

    [Fact]
    public void AnEmptyAIInABarcodeRowIsLoggedAndEndsTheJobAsAnError()
    {
        Desktop.StartInDemoMode();
        LTemplate template = new LTemplate().Load("Demo template 2x1");
        // A barcode with an empty AI is added to the first row so that building its symbol stops
        // the job.
        template.barcoderows[0].barcodes.Add(new LDataFieldBase { iz = "", source = "prod_name", order = 9 });
        PrintStatus? finished = null;
        EtLogPrinter.PrintFinished = status => finished = status;

        Build(template, 1);
        EtLogPrinter.CurrentDocument.PrintController = new PreviewPrintController();
        EtLogPrinter.CurrentDocument.Print();

        Assert.Equal(PrintStatus.Error, finished);
        // No symbol is kept once the job ends in error.
        Assert.Empty(EtLogPrinter.Symbols);
        // The log file is named after the current day, so the expected message is looked up in
        // today's file.
        string log = Path.Combine(Config.Get("AppPath"), string.Format("log-{0:yyyy-MM-dd}.txt", DateTime.Now));
        Assert.Contains("Empty AI found. Source:prod_name", File.ReadAllText(log));
    }

    [Fact]
    public void AnAdHocFieldIsCutToItsSubstringOnce()
    {
        Desktop.StartInDemoMode();
        LTemplate template = new LTemplate().Load("Demo template 2x1");
        // Exactly one barcode must draw on temp_lot, or Single throws before the test runs.
        template.barcoderows.SelectMany(r => r.barcodes).Single(f => f.source == "temp_lot").substring = new LSubstring { start = 2, length = 2 };

        using (Desktop.OpenPreviewInputs(new DateTime(2027, 3, 31), "001800", "L-42"))
        {
            Build(template, 1);
            EtLogPrinter.CurrentDocument.PrintController = new PreviewPrintController();
            EtLogPrinter.CurrentDocument.Print();
        }

        // "L-42" cut from index 2 for 2 characters gives "42", so AI 10 carries "42". Cutting "42"
        // a second time from index 2 would leave nothing.
        Assert.Equal("[FNC1]3102001800" + "1042", EtLogPrinter.Symbols[1]);
    }

    public static string PdfText(string pdf, string layout = "-raw")
    {
        // "-raw" keeps the text in content-stream order, and "-" sends it to standard output.
        // Pages are separated by form feeds, which other tests count.
        var p = Process.Start(new ProcessStartInfo("pdftotext", layout + " \"" + pdf + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
        // Standard output is read to its end before WaitForExit, so a full pipe cannot block the
        // child process while the test waits for it.
        string text = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        return text;
    }
}
