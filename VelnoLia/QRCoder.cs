using System;
using System.Collections.Generic;
using System.Drawing;
using DataContracts;
using ZXing;
using ZXing.Common;
using ZXing.Rendering;

namespace VelnoLia
{
	public class QRCoder
	{
        public static System.Drawing.Image GetImage(Dictionary<string, string> CodeList, int Height, int Width, int DpiX, int DpiY)
        {
            BarcodeWriter writer = new BarcodeWriter
            {
                Format = BarcodeFormat.QR_CODE,
                Options = new EncodingOptions
                {
                    Height = Height,
                    Width = Width
                },
                Renderer = new BitmapRenderer()
            };
            MixUnit mixUnit = new MixUnit { Items = { CodeList } };
            // The writer encodes the MixUnit's QR text, so the code list is its one record. The
            // result is copied into a new Bitmap before the resolution is set.
            Bitmap image;
            using (Bitmap written = writer.Write(mixUnit.ToQRString()))
                image = new Bitmap(written);
            // DPI changes only print metadata; pixel size stays at Width by Height.
            image.SetResolution(DpiX, DpiY);
            return image;
        }
	}
}
