/*
 * Tests that MixUnit parses its text form back into coded items and that the QR images from
 * MixUnit and QRCoder decode to that same text. Decode reads the images back with ZXing.
 */
using System.Collections.Generic;
using System.Drawing;
using DataContracts;
using VelnoLia;
using Xunit;
using ZXing;

public class QRTests
{
    /// <summary>
    /// Only QR codes are searched for, and the image is cast to Bitmap for the reader.
    /// </summary>
    public static string Decode(Image image) =>
        new BarcodeReader { Options = { PossibleFormats = new[] { BarcodeFormat.QR_CODE } } }.Decode((Bitmap)image).Text;

    [Fact]
    public void MixUnitTextParsesBackAndItsQRCodeCarriesIt()
    {
        const string text = "0,0,02,18#32#15900009933000001405901234123457" + "01,0,10,14,3103,17#23#05901234123457L#7012500";

        MixUnit mix = new MixUnit(text);

        Assert.Equal(2, mix.Items.Count);
        Assert.Equal("05901234123457", mix.Items[0]["02"]);
        Assert.Equal("L#7", mix.Items[1]["10"]);
        Assert.Equal("012500", mix.Items[1]["3103"]);
        // ToQRString must rebuild the input exactly, so parsing loses nothing.
        Assert.Equal(text, mix.ToQRString());

        // The arguments are width, height and horizontal and vertical resolution, as the
        // assertions on size and DPI show.
        Image image = mix.GetImage(240, 240, 300, 300);
        Assert.Equal(240, image.Width);
        Assert.Equal(300f, image.HorizontalResolution);
        Assert.Equal(text, Decode(image));
    }

    [Fact]
    public void QRCoderEncodesTheMixUnitTextOfTheCodes()
    {
        var codes = new Dictionary<string, string> { { "00", "159000099330000015" }, { "02", "05901234123457" }, { "37", "12" } };

        Image image = QRCoder.GetImage(codes, 200, 200, 203, 203);

        // QRCoder gives the same text layout that MixUnit reads, built from the dictionary's three
        // codes.
        Assert.Equal("00,0,02,18,37,32#34#15900009933000001505901234123457" + "12", Decode(image));
        Assert.Equal(203f, image.VerticalResolution);
    }
}
