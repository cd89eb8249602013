/*
 * Turns a list of string dictionaries into one length-prefixed text and back, and can render that
 * text as a QR code bitmap. ToQRString writes each dictionary as a segment of key/offset pairs,
 * then the total value length, then the joined values; the text constructor reads those segments
 * back one after another.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;
using ZXing.QrCode.Internal;

namespace DataContracts {
    [Serializable]
    [DataContract]
    public class MixUnit {
        public MixUnit() { Items = new List<Dictionary<string, string>>(); }

        /// <summary>
        /// Each segment reads "keys#length#values". For example, "a,0,b,2#3#xyz" gives {a: "xy", b:
        /// "z"}.
        /// </summary>
        public MixUnit(string Text) {
            Items = new List<Dictionary<string, string>>();
            string s = Text;
            while(!string.IsNullOrEmpty(s)) {
                Dictionary<string, string> dict = new Dictionary<string, string>();
                string[] split = s.Split(new char[] { '#' });
                string keys = split[0];
                int valueLen = int.Parse(split[1]);
                // The values are cut by the stated length rather than by the split, so a '#'
                // inside a value does not shift the parse.
                string values = s.Substring(split[0].Length + split[1].Length + 2, valueLen);
                var pairs = keys.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                for(int i = 0; i < pairs.Length; i = i + 2) {
                    // A value's length is the next key's offset minus its own, and the last value
                    // runs to valueLen. In the example, a gets 2−0=2 and b gets 3−2=1.
                    int length = i < (pairs.Length - 2) ? int.Parse(pairs[i + 3]) - int.Parse(pairs[i + 1]) : valueLen - int.Parse(pairs[i + 1]);
                    dict.Add(pairs[i], values.Substring(int.Parse(pairs[i + 1]), length));
                }
                Items.Add(dict);
                // The 2 accounts for the two '#' separators, so s then starts at the next segment
                // or is empty.
                s = s.Substring(split[0].Length + split[1].Length + valueLen + 2);
            }
        }

        // Declarations
        [DataMember]
        public Dictionary<string, string> Item { get; set; }

        [DataMember]
        public List<Dictionary<string, string>> Items { get; set; }

        public Image GetImage(int width, int height, int DpiX, int DpiY) {
            var writer = new BarcodeWriter {

                Format = BarcodeFormat.QR_CODE,
                Options = new EncodingOptions { Height = height, Width = width },
                Renderer = new ZXing.Rendering.BitmapRenderer()
            };

            Bitmap bitmap;
            // The result is copied into a new Bitmap so the writer's bitmap can be disposed while
            // the returned one stays usable.
            using (Bitmap written = writer.Write(ToQRString()))
                bitmap = new Bitmap(written);
            bitmap.SetResolution(DpiX, DpiY);
            return bitmap;
        }

        public string ToQRString() {
            string result = string.Empty;
            foreach(var item in Items) {
                string itemKeys = string.Empty;
                string itemValues = string.Empty;
                int length = 0;
                foreach(var pair in item) {
                    // The offset is written before the current value's length is added, so each
                    // key records where its value starts.
                    itemKeys = itemKeys + (string.IsNullOrEmpty(itemKeys) ? "" : ",") + pair.Key + "," + length.ToString();
                    itemValues = itemValues + pair.Value;
                    length = length + pair.Value.Length;
                }
                result = result + string.Format("{0}#{1}#{2}", itemKeys, itemValues.Length, itemValues);
            }
            return result;
        }
    }
}
