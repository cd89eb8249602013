/*
 * Checks Barcoder.GetImage in two ways: ZXing's reader decodes the images it draws, and the tests
 * measure their pixel sizes. Parallel runs are turned off for the whole assembly, so tests that
 * share static state, such as Barcoder.Symbols, the settings file and the shared context, run one
 * at a time.
 */
using System.Collections.Generic;
using System.Drawing;
using EtLogModel;
using ILiMBarcoder;
using Xunit;
using ZXing;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BarcoderTests
{
    /// <summary>
    /// PureBarcode tells the reader that the image holds only the symbol and its quiet zone. With
    /// AssumeGS1, the reader reports the leading FNC1 as ]C1 and each separating FNC1 as the GS
    /// character.
    /// </summary>
    static Result Decode(Image image, bool gs1 = false) =>
        new BarcodeReader { Options = { PureBarcode = true, AssumeGS1 = gs1 } }.Decode((Bitmap)image);

    [Fact]
    public void Gs1128KeepsTheAIsWithFnc1AfterVariableLengthElements()
    {
        // AI 00 and AI 3103 have predefined lengths, so no FNC1 follows them. AI 10 is variable,
        // so FNC1 follows LOT7. AI 8006 comes last, so nothing follows it.
        var data = new Dictionary<string, string> { { "00", "159000099330000015" }, { "10", "LOT7" }, { "3103", "012500" }, { "8006", "059012341234570102" } };
        Image image = Barcoder.GetImage(data, 0.33f, 20, 300, 300, CodeType.GS1_128);

        Result result = Decode(image, true);
        Assert.Equal(BarcodeFormat.CODE_128, result.BarcodeFormat);
        Assert.Equal("]C100159000099330000015" + "10LOT7\u001d" + "3103012500" + "8006059012341234570102", result.Text);
        Assert.Equal("[FNC1]00159000099330000015" + "10LOT7[FNC1]" + "3103012500" + "8006059012341234570102", Barcoder.Symbols);
    }

    [Fact]
    public void Code128AndEan13EncodeTheValuesAlone()
    {
        Image code128 = Barcoder.GetImage(new Dictionary<string, string> { { "91", "ABC" }, { "92", "123" } }, 0.5f, 15, 200, 200, CodeType.Code128);
        Assert.Equal("ABC123", Decode(code128).Text);
        Assert.Equal("ABC123", Barcoder.Symbols);

        Image ean13 = Barcoder.GetImage(new Dictionary<string, string> { { "01", "5901234123457" } }, 0.33f, 20, 300, 300, CodeType.EAN13);
        Result result = Decode(ean13);
        Assert.Equal(BarcodeFormat.EAN_13, result.BarcodeFormat);
        Assert.Equal("5901234123457", result.Text);
    }

    [Fact]
    public void PixelSizeFollowsModuleHeightAndResolution()
    {
        var data = new Dictionary<string, string> { { "01", "05901234123457" } };
        // Module 0.254 mm at 300 dpi is 0.254 / 25.4 * 300 = 3 pixels, 6 at 600 dpi, and 0.508 mm
        // at 300 dpi is also 6. Height 25.4 mm at dpiY 200 is 200 pixels, 400 at dpiY 400, and
        // 12.7 mm at 200 is 100.
        Image at300 = Barcoder.GetImage(data, 0.254f, 25.4f, 300, 200, CodeType.GS1_128);
        Image at600 = Barcoder.GetImage(data, 0.254f, 25.4f, 600, 400, CodeType.GS1_128);
        Image wider = Barcoder.GetImage(data, 0.508f, 12.7f, 300, 200, CodeType.GS1_128);

        // The width is (bars + 2 * quiet zone) times the module pixels, so at 3 pixels per module
        // it divides by 3, and doubling the module doubles it.
        Assert.Equal(0, at300.Width % 3);
        Assert.Equal(2 * at300.Width, at600.Width);
        Assert.Equal(2 * at300.Width, wider.Width);
        Assert.Equal(200, at300.Height);
        Assert.Equal(400, at600.Height);
        Assert.Equal(100, wider.Height);
        Assert.Equal(300f, at300.HorizontalResolution);
        Assert.Equal(200f, at300.VerticalResolution);
    }
}
