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
		/// <summary>
		/// Created through Activator on each call, so the type needs a public parameterless
		/// constructor.
		/// </summary>
		private static Type Renderer = typeof(BitmapRenderer);
        public static System.Drawing.Image GetImage(Dictionary<string, string> CodeList, int Height, int Width, int DpiX, int DpiY)
        {
            BarcodeWriter barKode = new BarcodeWriter
            {
                Format = BarcodeFormat.QR_CODE,
                Options = new EncodingOptions
                {
                    Height = Height,
                    Width = Width
                },
                Renderer = (IBarcodeRenderer<Bitmap>)Activator.CreateInstance(Renderer)
            };
            MixUnit BarCode = new MixUnit { Items = { CodeList } };
            // The writer encodes the MixUnit's QR text, so the code list is its one record. The
            // result is copied into a new Bitmap before the resolution is set.
            Bitmap MQRCode;
            using (Bitmap written = barKode.Write(BarCode.ToQRString()))
                MQRCode = new Bitmap(written);
            // DPI changes only print metadata; pixel size stays at Width by Height.
            MQRCode.SetResolution(DpiX, DpiY);
            return MQRCode;
        }
	}
}
