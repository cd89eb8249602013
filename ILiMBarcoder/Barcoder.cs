using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using EtLogModel;
using ZXing.OneD;

namespace ILiMBarcoder
{
    /// <summary>
    /// Draws the linear barcodes of a label row (GS1-128, plain Code 128, EAN-13), encoded by
    /// ZXing.Net, at their physical size for the printer's resolution.
    /// </summary>
    public static class Barcoder
    {
        /// <summary>
        /// FNC1 as ZXing's Code 128 writer takes it in the text.
        /// </summary>
        private const char FNC1 = '\u00f1';

        /// <summary>
        /// The quiet zone left white on each side of a symbol, in modules.
        /// </summary>
        private const int QuietZone = 10;

        /// <summary>
        /// AI prefixes of predefined length. Every other element of a GS1-128 symbol ends with
        /// FNC1, unless it is the last one.
        /// </summary>
        private static List<string> NoFNC1 = new List<string>() {
            "00",
            "01",
            "02",
            "03",
            "04",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20",
            "31",
            "32",
            "33",
            "34",
            "35",
            "36",
            "41"
        };

        /// <summary>
        /// The text encoded for the last image, with each FNC1 shown as [FNC1].
        /// </summary>
        public static string Symbols { get; private set; }

        /// <summary>
        /// The keys of data are AIs and its values their data, in order. Code128 and EAN13 encode
        /// the values alone. module (the narrowest bar) and height are millimetres; the image is
        /// in device pixels and carries the resolution, so DrawImage prints it at its size.
        /// </summary>
        public static Image GetImage(Dictionary<string, string> data, float module, float height, int dpiX, int dpiY, CodeType type)
        {
            string text = type != CodeType.GS1_128 ? string.Concat(data.Values)
                : FNC1 + string.Concat(data.Select((d, i) => d.Key + d.Value + (i < data.Count - 1 && !NoFNC1.Any(d.Key.StartsWith) ? FNC1.ToString() : "")));
            bool[] bars = (type == CodeType.EAN13 ? (OneDimensionalCodeWriter)new EAN13Writer() : new Code128Writer()).encode(text);
            Symbols = text.Replace(FNC1.ToString(), "[FNC1]");

            int modulePixels = Math.Max(1, (int)Math.Round(module / 25.4f * dpiX));
            Bitmap image = new Bitmap((bars.Length + 2 * QuietZone) * modulePixels, Math.Max(1, (int)Math.Round(height / 25.4f * dpiY)));
            image.SetResolution(dpiX, dpiY);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.Clear(Color.White);
                for (int i = 0; i < bars.Length; i++)
                    if (bars[i])
                        g.FillRectangle(Brushes.Black, (QuietZone + i) * modulePixels, 0, modulePixels, image.Height);
            }
            return image;
        }
    }
}
