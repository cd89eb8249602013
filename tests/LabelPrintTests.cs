/*
 * Tests the raw label printing that turns one XML template and one Article into command text for
 * ZEBRA, SATO and TOSHIBA printers. It also tests the GS1 EPC helpers in both directions, with
 * null for input they refuse, and the text-to-bitmap printer command. Sent points an environment
 * variable at a fresh temp folder, and reads the .prn file named after the printer from it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Xml;
using LabelPrint;
using Xunit;

public class LabelPrintTests
{
    const string Template = @"<Template>
  <PageSetup margin-left=""10"" margin-top=""20"" />
  <PrinterCommand value=""#SETUP#"" />
  <TextLabel direction=""90"" value=""Łódź""><Position x=""5"" y=""6"" /><Font type=""0"" height=""30"" width=""20"" /></TextLabel>
  <BarCode type=""pallet"" module=""3"" height=""60""><Position x=""50"" y=""100"" /></BarCode>
  <EPC type=""gtin"" />
  <DataField source=""ItemReference"" direction=""0""><Position x=""7"" y=""8"" /><Font type=""0"" height=""30"" width=""20"" /></DataField>
  <FinishCommand value=""#END#"" />
</Template>";

    static readonly Article Article = new Article { Gtin = "5901234123457", Reference = "12345678", Serial = 42, Quantity = 12, Name = "Jabłka" };

    static string Sent(Action<string, XmlDocument, Article> print)
    {
        string folder = Path.Combine(Path.GetTempPath(), "etlog-raw-" + Guid.NewGuid());
        Directory.CreateDirectory(folder);
        // The printing writes to "<printer name>.prn" in this folder. The variable is cleared and
        // the folder deleted in finally.
        Environment.SetEnvironmentVariable("ETLOG_RAW_PRINTER_DIR", folder);
        try
        {
            var doc = new XmlDocument();
            doc.LoadXml(Template);
            print("Label printer", doc, Article);
            return File.ReadAllText(Path.Combine(folder, "Label printer.prn"));
        }
        finally
        {
            Environment.SetEnvironmentVariable("ETLOG_RAW_PRINTER_DIR", null);
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void TemplatesBecomeEachPrintersCommands()
    {
        // The expected EPC tags come from the same GS1 helper, with 12 for ZEBRA and SATO and 10
        // for TOSHIBA.
        string sgtin12 = GS1.GTIN2SGTINhex(Article.Gtin, 12, 42);
        string sgtin10 = GS1.GTIN2SGTINhex(Article.Gtin, 10, 42);

        // The page margins are added to every position: text 5+10, 6+20 gives 15,26; barcode
        // 50+10, 100+20 gives 60,120; data field 7+10, 8+20 gives 17,28. ZEBRA sends the text
        // label through ^FH, while SATO and TOSHIBA send Łódź as it stands.
        Assert.Equal("^XA#SETUP#^A0,30,20^FO15,26^FH^FD_9D_A2d_AB^FS"
            + "^BY3^FO60,120^BCN,60,N,N,N,A^FD930312345678000012^FS"
            + "^RFW,H^FD" + sgtin12 + "^FS"
            + "^A0,30,20^FO17,28^FH^FD12345678^FS^XZ", Sent(LabelPrinter.PrintZEBRA));

        Assert.Equal("\u001bA#SETUP#\u001bH15\u001bV26\u001bRDA02,20,30,Łódź"
            + "\u001bH60\u001bV120\u001bBG03060930312345678000012"
            + "\u001bIP0e:z,d:" + sgtin12 + ";"
            + "\u001bH17\u001bV28\u001bRDA02,20,30,12345678\u001bQ1\u001bZ", Sent(LabelPrinter.PrintSATO));

        Assert.Equal("#SETUP#{PC000;0015,0026,05,05,K,11,B=Łódź|}"
            + "{XB01;0060,0120,5,3,03,3,0060,+0000000000,017,0,00=590123412345|}"
            + "{XB00;0000,0000,r,T24,G2,B01=" + sgtin10 + "|}"
            + "{PC001;0017,0028,1,1,I,00,B=12345678|}#END#", Sent(LabelPrinter.PrintTOSHIBA));
    }

    [Fact]
    public void EpcCodesDecodeToWhatWasEncoded()
    {
        string sgtin = GS1.GTIN2SGTINhex("5901234123457", 7, 123456);
        // 24 hex characters make 96 bits.
        Assert.Equal(24, sgtin.Length);
        sGTIN back = GS1.SGTINhex2GTIN(sgtin);
        Assert.Equal("05901234123457", back.Gtin);
        Assert.Equal(123456, back.Serial);
        // The GTIN with a leading zero encodes to the same hex as without it, and SGTINhex2GTIN
        // always returns the 14-digit form.
        Assert.Equal(sgtin, GS1.GTIN2SGTINhex("05901234123457", 7, 123456));
        Assert.Equal("15901234123454", GS1.SGTINhex2GTIN(GS1.GTIN2SGTINhex("15901234123454", 7, 5)).Gtin);

        string giai = GS1.ConvertGIAIToEPCHex("930312345678000012", 42);
        Assert.Equal(24, giai.Length);
        Pallet pallet = GS1.ConvertEPCHexToGIAI(giai, 15);
        Assert.Equal("930312345678000012", pallet.Code);
        Assert.Equal(42, pallet.Serial);
        Assert.Equal("030312345678000012", GS1.ConvertEPCHexToGIAI(GS1.ConvertGIAIToEPCHex("030312345678000012", 42), 15).Code);
        // The helpers return null instead of throwing: for this code, a 12-digit GTIN, an SGTIN
        // read as GIAI or the other way round, and hex with one character too many.
        Assert.Null(GS1.ConvertGIAIToEPCHex("930312345678004400", 42));

        Assert.Null(GS1.GTIN2SGTINhex("590123412345", 7, 1));
        Assert.Null(GS1.SGTINhex2GTIN(giai));
        Assert.Null(GS1.ConvertEPCHexToGIAI(sgtin, 15));
        Assert.Null(GS1.ConvertEPCHexToGIAI(giai + "0", 15));
    }

    [Fact]
    public void StringToPrinterCodeGivesABitmapCommand()
    {
        string code = LabelPrinter.StringToPrinterCode("EtLog", new Font(FontFamily.GenericSansSerif, 12));

        Assert.StartsWith("\u001bGH", code);
        // After the 3-character header, the next three digits give the columns and the three after
        // them the rows.
        int columns = int.Parse(code.Substring(3, 3)), rows = int.Parse(code.Substring(6, 3));
        // Each column-row cell is 8 bytes written as 2 hex digits each. 2 columns and 3 rows would
        // give 96 characters after the 9-character head.
        Assert.Equal(columns * rows * 8 * 2, code.Length - 9);
        Assert.Matches("^[0-9A-F]+$", code.Substring(9));
        // At least one nonzero hex digit shows that the text set some pixels.
        Assert.Matches("[1-9A-F]", code.Substring(9));
        // Both bytes come back with their bit order mirrored: 00000001 becomes 10000000, and
        // 11000000 becomes 00000011.
        Assert.Equal(new byte[] { 0x80, 0x03 }, LabelPrinter.FormatBytes(new byte[] { 0x01, 0xC0 }));
    }
}
