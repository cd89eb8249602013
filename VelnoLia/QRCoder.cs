using System.Collections.Generic;
using DataContracts;

namespace VelnoLia
{
	public class QRCoder
	{
        public static System.Drawing.Image GetImage(Dictionary<string, string> CodeList, int Height, int Width, int DpiX, int DpiY)
        {
            // The code list is the MixUnit's one record; MixUnit draws its QR text at Width by
            // Height pixels with the given resolution.
            return new MixUnit { Items = { CodeList } }.GetImage(Width, Height, DpiX, DpiY);
        }
	}
}
