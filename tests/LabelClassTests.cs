/*
 * Tests LabelClass, which prints one label from a named template to the PDF printer, filling it
 * with its own AIs and description lines and those of its products. The checks read the PDF text,
 * the field's position, the barcode symbols and the QR code that GetImage draws.
 */
using System.Drawing;
using System.Linq;
using SelneVio;
using Xunit;

public class LabelClassTests
{
    const string Sscc = "059000099330000017";

    [Fact]
    public void PrintPrintsOneLabelWithItsBarcodesAndTheQRCodeOfItsAIs()
    {
        var label = new LabelClass("Demo template 2x2", "PDF");
        label.AIs.Add("00", Sscc);
        label.DescriptionLines.Add("cus_short_name", "Sender Ltd");
        label.DescriptionLines.Add("com_short_name", "Recipient Ltd");
        var product = new ProductClass();
        product.AIs.Add("01", "05901234123457");
        product.AIs.Add("17", "270331");
        product.AIs.Add("3102", "001800");
        product.DescriptionLines.Add("prod_name", "Mixed pallet");
        label.Products.Add(product);

        string pdf = Desktop.PrintToPdf(label.Print);

        string text = EtLogPrinterTests.PdfText(pdf);
        // pdftotext ends each page with a form feed, so one form feed means exactly one page.
        Assert.Equal(1, text.Split('\f').Length - 1);
        Assert.Contains("Sender Ltd", text);
        Assert.Contains("Recipient Ltd", text);
        Assert.Contains("Mixed pallet", text);
        Assert.Contains("05901234123457", text);
        EtLogPrinterTests.AssertAtTemplatePosition(pdf, "Sender", new EtLogModel.LTemplate().Load("Demo template 2x2").datafields.OfType<EtLogModel.LDataField>().First(f => f.source == "cus_short_name"));
        // Barcoder.Symbols holds only the SSCC barcode, with the product AIs going into the QR
        // code.
        Assert.Equal("[FNC1]00" + Sscc, ILiMBarcoder.Barcoder.Symbols);
        // Of the product data after the second #, 14 GTIN digits, then 6 and 6 more, give the 14,
        // 20 and 26 listed.
        Assert.Equal("0,0#18#" + Sscc + "01,0,17,14,3102,20#26#05901234123457270331001800", QRTests.Decode(label.GetImage(300, 300, 300, 300)));
    }

    [Fact]
    public void APrinterOrTemplateThatIsNotThereIsRefused()
    {
        // An unknown template is refused as soon as the label is constructed.
        Assert.Throws<EtLogException>(() => new LabelClass("No such template", "PDF"));
        // Mono's PrinterSettings fails inside on the name of a printer that CUPS does not have,
        // before IsValid can say no; a printer without a name takes the program's own path.
        Assert.Throws<EtLogException>(() => new LabelClass("Demo template 2x2", ""));
    }
}
