/*
 * Builds a raw command string for a Toshiba, SATO or Zebra label printer from an XML label
 * template and an Article, then hands it to RawPrinterHelper.SendStringToPrinter. Each builder
 * reads optional PageSetup margins and walks the direct children of the root Template in document
 * order. Each child becomes commands: PrinterCommand, TextLabel, BarCode, EPC or DataField. Text,
 * barcode and RFID values come from the Article, and EPC hex comes from the GS1 encoders.
 * PrinterCommand values go to the front, and each language adds its own framing.
 * StringToPrinterCode and FormatBytes separately turn text into a one-bit bitmap command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Drawing;
using System.Collections;

namespace LabelPrint
{
    public class LabelPrinter
    {
        /// <summary>
        /// Maps each Polish diacritic letter, upper and lower case, to a two-hex-digit code.
        /// CodeStringPL writes that code after an underscore, which the ^FH field prefix in the
        /// Zebra output reads as a hex escape.
        /// </summary>
        static readonly Dictionary<string, string> PL2HEX = new Dictionary<string, string> {
            {"Ą","A4"},
            {"Ć","8F"},
            {"Ę","A8"},
            {"Ł","9D"},
            {"Ń","E3"},
            {"Ó","E0"},
            {"Ś","97"},
            {"Ź","8D"},
            {"Ż","BD"},
            {"ą","A5"},
            {"ć","86"},
            {"ę","A9"},
            {"ł","88"},
            {"ń","E4"},
            {"ó","A2"},
            {"ś","98"},
            {"ź","AB"},
            {"ż","BE"}
        };
        /// <summary>
        /// Sends the template rendered by XML2ZEBRA to the named printer and returns without any
        /// pause, unlike the SATO and Toshiba variants.
        /// </summary>
        public static void PrintZEBRA(string Printer, XmlDocument Doc, Article article)
        {
            RawPrinterHelper.SendStringToPrinter(Printer, LabelPrinter.XML2ZEBRA(Doc, article));
        }

        /// <summary>
        /// Same flow as PrintZEBRA, but uses the SATO builder.
        /// </summary>
        public static void PrintSATO(string Printer, XmlDocument Doc, Article article)
        {
            RawPrinterHelper.SendStringToPrinter(Printer, LabelPrinter.XML2SATO(Doc, article));
            // Blocks the calling thread for two seconds after sending, so back-to-back calls reach
            // the printer at least that far apart.
            System.Threading.Thread.Sleep(2000);
        }

        public static void PrintTOSHIBA(string Printer, XmlDocument Doc, Article article)
        {
            RawPrinterHelper.SendStringToPrinter(Printer, LabelPrinter.XML2TOSHIBA(Doc, article));
            System.Threading.Thread.Sleep(2000);
        }

        /// <summary>
        /// Produces Toshiba brace-delimited commands. There is no fixed start or end wrapper; the
        /// job ends with the template's optional FinishCommand value.
        /// </summary>
        private static string XML2TOSHIBA(XmlDocument Doc, Article article)
        {
            List<string> commands = new List<string>();
            int x0 = 0;
            int y0 = 0;
            commands.Clear();
            // PageSetup is searched anywhere in the document. When it is present, both margin-left
            // and margin-top must exist, otherwise reading .Value on a missing attribute throws.
            // The margins are added to every element's Position x and y.
            XmlNode margins = Doc.SelectSingleNode("//PageSetup");
            if (margins != null)
            {
                x0 = Convert.ToInt32(margins.Attributes["margin-left"].Value);
                y0 = Convert.ToInt32(margins.Attributes["margin-top"].Value);
            }
            // Shared by TextLabel and DataField, so each text field gets its own three-digit index
            // in template order: the first is "000", the third "002". BarCode and EPC do not
            // advance it.
            int barCounter = 0;
            // Only direct children of the root Template element are visited; element names with no
            // matching case produce no command.
            foreach (XmlElement element in Doc.SelectNodes("/Template/*"))
            {
                switch (element.LocalName)
                {
                    case "PrinterCommand":
                        // Inserting at index 0 puts raw commands ahead of all generated ones. With
                        // several PrinterCommand elements, later ones end up in front of earlier
                        // ones.
                        commands.Insert(0, element.GetAttribute("value"));
                        break;
                    case "TextLabel"://<TextLabel direction="0" value="RLF11AAA-A">
                        string dir = "";
                        // Only 0, 90, 180 and 270 have their own codes, and any other number falls
                        // back to "00". A non-numeric or missing direction makes int.Parse throw.
                        switch (int.Parse(element.GetAttribute("direction")))
                        {
                            case 0:
                                dir = "00";
                                break;
                            case 90:
                                dir = "11";
                                break;
                            case 180:
                                dir = "22";
                                break;
                            case 270:
                                dir = "33";
                                break;
                            default:
                                dir = "00";
                                break;
                        }
                        // Coordinates are margin plus Position, zero-padded to four digits:
                        // margin-left 10 and x 25 give "0035". The arguments are ordered so the
                        // direction code ({4}) is written before the text value ({3}).
                        commands.Add(string.Format("{{PC{0};{1},{2},05,05,K,{4},B={3}|}}", new object[] {barCounter.ToString().PadLeft(3,'0'),
                            (x0+Convert.ToInt32(element.SelectSingleNode("Position").Attributes["x"].Value)).ToString().PadLeft(4,'0'),
                            (y0+Convert.ToInt32(element.SelectSingleNode("Position").Attributes["y"].Value)).ToString().PadLeft(4,'0'),
                            element.GetAttribute("value"), dir}));
                        barCounter++;
                        break;
                    case "BarCode"://<BarCode height="60" hr="true" type="pallet" module="3">

                        // The barcode data is always 12 digits taken from Article.Gtin. A 13-digit
                        // GTIN loses its last digit, and a 14-digit one loses its first and last:
                        // "5901234123457" becomes "590123412345". The type attribute is not
                        // consulted here.
                        commands.Add(string.Format("{{XB01;{0},{1},5,3,{2},3,{3},+0000000000,017,0,00={4}|}}", new object[] {
                            (x0+Convert.ToInt32(element.SelectSingleNode("Position").Attributes["x"].Value)).ToString().PadLeft(4,'0'),
                            (y0+Convert.ToInt32(element.SelectSingleNode("Position").Attributes["y"].Value)).ToString().PadLeft(4,'0'),
                            element.GetAttribute("module").PadLeft(2,'0'),
                            element.GetAttribute("height").PadLeft(4,'0'),
                            article.Gtin.Length == 13 ? article.Gtin.Substring(0,12) : article.Gtin.Substring(1,12)}));
                        break;
                    case "EPC":
                        // Unlike the SATO and Zebra builders, the SGTIN is encoded with a 10-digit
                        // company prefix. If GTIN2SGTINhex returns null, for a GTIN that is
                        // neither 13 nor 14 digits long, string.Format writes an empty payload.
                        commands.Add(string.Format("{{XB00;0000,0000,r,T24,G2,B01={0}|}}", GS1.GTIN2SGTINhex(article.Gtin, 10, article.Serial)));
                        break;
                    case "DataField":
                        string s = "";
                        string w;
                        int direction = int.Parse(element.GetAttribute("direction"));
                        switch (direction)
                        {
                            case 0:
                                w = "00";
                                break;
                            case 90:
                                w = "11";
                                break;
                            case 180:
                                w = "22";
                                break;
                            case 270:
                                w = "33";
                                break;
                            default:
                                w = "00";
                                break;
                        }
                        // Unknown or missing sources print an empty field but still consume a
                        // barCounter index.
                        switch (element.GetAttribute("source"))
                        {
                            case "ItemReference":
                                s = article.Reference;
                                break;
                            case "GTIN":
                                s = article.Gtin;
                                break;
                            default:
                                s = "";
                                break;
                        }
      

                        // Same layout as TextLabel, but with its own fixed font fields and the
                        // value resolved from the Article.
                        commands.Add(string.Format("{{PC{0};{1},{2},1,1,I,{4},B={3}|}}", new object[] {barCounter.ToString().PadLeft(3,'0'),
                            (x0+Convert.ToInt32(element.SelectSingleNode("Position").Attributes["x"].Value)).ToString().PadLeft(4,'0'),
                            (y0+Convert.ToInt32(element.SelectSingleNode("Position").Attributes["y"].Value)).ToString().PadLeft(4,'0'),
                            s, w}));
                        barCounter++;

                        break;
                }
            }
            // The finish command is appended after all element commands, so it stays last even
            // though PrinterCommand values were moved to the front.
            XmlNode zpl = Doc.SelectSingleNode("//FinishCommand");
            if (zpl != null)
            {
                commands.Add(zpl.Attributes["value"].Value);
            }


            // Commands are joined with no separator, so any line breaks the printer needs must
            // already be inside the template values.
            return string.Join("", commands.ToArray());
        }
        /// <summary>
        /// Produces SATO commands, each prefixed with ESC (char 27). After the loop, the list is
        /// framed by ESC A at the front, ahead of any PrinterCommand values, and ESC Q1 ESC Z at
        /// the end.
        /// </summary>
        private static string XML2SATO(XmlDocument Doc, Article article)
        {
            List<string> commands = new List<string>();
            int x0 = 0;
            int y0 = 0;
            commands.Clear();
            XmlNode margins = Doc.SelectSingleNode("//PageSetup");
            if (margins != null)
            {
                x0 = Convert.ToInt32(margins.Attributes["margin-left"].Value);
                y0 = Convert.ToInt32(margins.Attributes["margin-top"].Value);
            }

            foreach (XmlElement element in Doc.SelectNodes("/Template/*"))
            {
                switch (element.LocalName)
                {
                    case "PrinterCommand":
                        commands.Insert(0, element.GetAttribute("value"));
                        break;
                    case "TextLabel":
                        // Every printed item is preceded by its own horizontal and vertical
                        // position pair, margin plus Position, written without padding.
                        commands.Add(string.Format("{0}H{1}{0}V{2}", ((char)27), //ESC
                            x0 + Convert.ToInt32(element.SelectSingleNode("Position").Attributes["x"].Value),
                            y0 + Convert.ToInt32(element.SelectSingleNode("Position").Attributes["y"].Value)));
                        // The Font child with width and height is required here; without it
                        // SelectSingleNode returns null and the element fails.
                        commands.Add(string.Format("{0}RDA02,{1},{2},{3}", ((char)27), //ESC
                            Convert.ToInt32(element.SelectSingleNode("Font").Attributes["width"].Value),
                            Convert.ToInt32(element.SelectSingleNode("Font").Attributes["height"].Value),
                            element.GetAttribute("value")));
                        break;
                    case "BarCode"://<BarCode height="60" hr="true" type="pallet" module="3">

                        string barcode = "";
                        switch (element.GetAttribute("type"))
                        {
                            case "pallet":
                                // Pallet data is "9303", then Reference, then Quantity padded to
                                // six digits: Reference "12345" and Quantity 42 give
                                // "930312345000042".
                                barcode = "9303" + article.Reference + article.Quantity.ToString().PadLeft(6, '0');
                                break;
                            case "gtin":
                                barcode = article.Gtin;
                                break;
                            default:
                                barcode = article.Gtin;
                                break;
                        }


                        commands.Add(string.Format("{0}H{1}{0}V{2}", ((char)27), //ESC
                            x0 + Convert.ToInt32(element.SelectSingleNode("Position").Attributes["x"].Value),
                            y0 + Convert.ToInt32(element.SelectSingleNode("Position").Attributes["y"].Value)));
                        // Module is padded to two digits and height to three, for example module
                        // "3" and height "60" become "03" and "060".
                        commands.Add(string.Format("{0}BG{1}{2}{3}", ((char)27), //ESC
                            element.GetAttribute("module").PadLeft(2,'0'),
                            element.GetAttribute("height").PadLeft(3,'0'),
                            barcode));
                        break;
                    case "EPC":
                        switch (element.GetAttribute("type"))
                        {
                            case "pallet":
                                // The same 9303 string goes to ConvertGIAIToEPCHex with the serial
                                // appended there. That encoder parses its digits as numbers, so
                                // Reference must be numeric for pallet tags. The format writes ESC
                                // ({1}) before the hex ({0}).
                                commands.Add(string.Format("{1}IP0e:z,d:{0};", GS1.ConvertGIAIToEPCHex("9303" + article.Reference + article.Quantity.ToString().PadLeft(6, '0'), article.Serial), ((char)27)));
                                break;
                            case "gtin":
                                // Both "gtin" and any other type encode an SGTIN with a 12-digit
                                // company prefix.
                                commands.Add(string.Format("{1}IP0e:z,d:{0};", GS1.GTIN2SGTINhex(article.Gtin, 12, article.Serial), ((char)27)));
                                break;
                            default:
                                commands.Add(string.Format("{1}IP0e:z,d:{0};", GS1.GTIN2SGTINhex(article.Gtin, 12, article.Serial), ((char)27)));
                                break;
                        }

                        break;
                    case "DataField":
                        string s = "";
                        switch (element.GetAttribute("source"))
                        {
                            // Builds the same pallet string as the BarCode and EPC cases, so the
                            // printed text matches the encoded data.
                            case "Code9303":
                                s = "9303" + article.Reference + article.Quantity.ToString().PadLeft(6, '0');
                                break;
                            case "ItemReference":
                                s = article.Reference;
                                break;
                            case "GTIN":
                                s = article.Gtin;
                                break;
                            default:
                                s = "";
                                break;
                        }
                        commands.Add(string.Format("{0}H{1}{0}V{2}", ((char)27), //ESC
                            x0 + Convert.ToInt32(element.SelectSingleNode("Position").Attributes["x"].Value),
                            y0 + Convert.ToInt32(element.SelectSingleNode("Position").Attributes["y"].Value)));
                        commands.Add(string.Format("{0}RDA02,{1},{2},{3}", ((char)27), //ESC
                            Convert.ToInt32(element.SelectSingleNode("Font").Attributes["width"].Value),
                            Convert.ToInt32(element.SelectSingleNode("Font").Attributes["height"].Value),
                            s));
                        break;
                    default:
                        break;
                }
            }
            // ESC Q1 and the closing ESC Z are added after all element commands.
            commands.Add(((char)27) + "Q1" + ((char)27) + "Z");//ESC ESC
            // Inserted after the loop, so ESC A comes before the PrinterCommand values that were
            // also put at index 0.
            commands.Insert(0, ((char)27) + "A");//ESC
            return string.Join("", commands.ToArray());
            
        }

        /// <summary>
        /// Produces ZPL. Element commands are framed by ^XA and ^XZ, and text values pass through
        /// CodeStringPL so ^FH can decode the Polish letters.
        /// </summary>
        private static string XML2ZEBRA(XmlDocument Doc, Article article)
        {
            List<string> commands = new List<string>();
            int x0 = 0;
            int y0 = 0;
            commands.Clear();

            XmlNode margins = Doc.SelectSingleNode("//PageSetup");
            if (margins != null)
            {
                x0 = Convert.ToInt32(margins.Attributes["margin-left"].Value);
                y0 = Convert.ToInt32(margins.Attributes["margin-top"].Value);
            }
            
            foreach (XmlElement element in Doc.SelectNodes("/Template/*"))
            {
                switch (element.LocalName)
                {
                    case "PrinterCommand":
                        commands.Insert(0, element.GetAttribute("value"));
                        break;
                    case "TextLabel":
                        
                        // Font is optional for Zebra. When it is present, a ^A command with type,
                        // height and width is emitted before this field, but all three attributes
                        // must then exist.
                        XmlNode fonts = element.SelectSingleNode("Font");
                        if(fonts != null)
                        {
                           commands.Add(string.Format("^A{0},{1},{2}", fonts.Attributes["type"].Value,  fonts.Attributes["height"].Value, fonts.Attributes["width"].Value));
                        }
                        // ^FO sets the field origin and ^FH enables underscore hex escapes in the
                        // following ^FD data. That is why the text is passed through CodeStringPL
                        // first.
                        commands.Add(string.Format("^FO{0},{1}^FH^FD{2}^FS", x0 + Convert.ToInt32(element.SelectSingleNode("Position").Attributes["x"].Value),
                            y0 +Convert.ToInt32(element.SelectSingleNode("Position").Attributes["y"].Value), LabelPrinter.CodeStringPL( element.GetAttribute("value"))));
                        break;
                    case "BarCode":
                        string barcode = "";
                        switch (element.GetAttribute("type"))
                        {
                            case "pallet":
                                barcode = "9303" + article.Reference + article.Quantity.ToString().PadLeft(6, '0');
                                break;
                            case "gtin":
                                barcode = article.Gtin;
                                break;
                            default:
                                barcode = article.Gtin;
                                break;
                        }

                            // ^BY sets the module width from the attribute as given, before the
                            // field origin of this barcode.
                            commands.Add(string.Format("^BY{0}", element.GetAttribute("module")));
                            commands.Add(string.Format("^FO{0},{1}", x0 +Convert.ToInt32(element.SelectSingleNode("Position").Attributes["x"].Value),
                                y0 + Convert.ToInt32(element.SelectSingleNode("Position").Attributes["y"].Value)));
                            // Emits a Code 128 barcode (^BC) with the template height. The
                            // remaining parameters stay fixed regardless of the template's hr
                            // attribute.
                            commands.Add(string.Format("^BCN,{0},N,N,N,A^FD{1}^FS", element.GetAttribute("height"), barcode));
                        
                        break;
                    case "EPC":
                        string hex;
                        switch (element.GetAttribute("type"))
                        {
                            case "pallet":
                                hex = GS1.ConvertGIAIToEPCHex("9303" + article.Reference + article.Quantity.ToString().PadLeft(6, '0'), article.Serial);
                               break;
                            case "gtin":
                                hex = GS1.GTIN2SGTINhex(article.Gtin, 12, article.Serial);
                                break;
                            default:
                                hex = GS1.GTIN2SGTINhex(article.Gtin, 12, article.Serial);
                                break;
                        }
                                // ^RFW,H writes the hex string to the RFID tag. A null from either
                                // encoder leaves the ^FD data empty.
                                commands.Add(string.Format("^RFW,H^FD{0}^FS", hex ));
                        break;
                    case "DataField":
                        string value;
                        switch (element.GetAttribute("source"))
                        {
                            case "Code9303":
                                value = "9303" + article.Reference + article.Quantity.ToString().PadLeft(6, '0');
                                break;
                            case "ItemReference":
                                value = article.Reference;
                                break;
                            case "GTIN":
                                value = article.Gtin;
                                break;
                            default:
                                value = "";
                                break;
                        }

                       
                            // Same optional font handling as TextLabel, so a DataField without
                            // Font uses whatever font state the printer already has.
                            XmlNode f = element.SelectSingleNode("Font");
                            if (f != null)
                            {
                                commands.Add(string.Format("^A{0},{1},{2}", f.Attributes["type"].Value, f.Attributes["height"].Value, f.Attributes["width"].Value));
                            }
                            commands.Add(string.Format("^FO{0},{1}^FH^FD{2}^FS", x0 + Convert.ToInt32(element.SelectSingleNode("Position").Attributes["x"].Value),
                                y0 + Convert.ToInt32(element.SelectSingleNode("Position").Attributes["y"].Value), LabelPrinter.CodeStringPL(value)));

                        break;
                    default:
                        break;
                }
            }

            
            // ^XZ closes the label after all fields.
            commands.Add("^XZ");
            // ^XA is inserted after the loop, so it precedes the PrinterCommand values already at
            // the front.
            commands.Insert(0, "^XA");


            return string.Join("", commands.ToArray());
            
        }
        /// <summary>
        /// Concatenates the value attributes of the direct "iz" children in document order. It
        /// returns an empty string when there are none.
        /// </summary>
        private static string IZ2BarcodeValue(XmlElement izety)
        {
            string ret = "";
            foreach (XmlElement iz in izety.SelectNodes("iz"))
            {
                ret += iz.GetAttribute("value");
            }
            return ret;
        }


        /// <summary>
        /// Rewrites each mapped Polish letter as "_" plus its table code, and leaves all other
        /// characters as they are. For example, "Łódź" becomes "_9D_A2d_AB".
        /// </summary>
        private static string CodeStringPL(string ToCode)
        {
            string res = ToCode;
            foreach (KeyValuePair<string,string> K in LabelPrinter.PL2HEX)
	        {
                // Each table entry runs as a full Replace pass over the whole string, so the
                // result does not depend on the dictionary's order.
                res = res.Replace(K.Key, string.Format("_{0}",K.Value));
	        }
            return res;
            
        }


        /// <summary>
        /// Renders text into a black-and-white bitmap and returns ESC GH plus three-digit width and
        /// height counts and the pixels as hex. Both counts are in 8-pixel units. A 1x1 bitmap is
        /// used only to measure the string before the real bitmap is created.
        /// </summary>
        public static string StringToPrinterCode(string printedString, Font font)
        {
            Image image = new Bitmap(1, 1);
            Graphics g = Graphics.FromImage(image);
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixel;
            SizeF stringSize = g.MeasureString(printedString, font);
            // The cast applies before the division, and one unit is always added, so a height of
            // 16.0 gives 3 rows (24 px), as does 17.6.
            int rows = (int)stringSize.Height / 8 + 1;
            int columns = (int)stringSize.Width / 8 + 1;
            g.Dispose();
            image.Dispose();
            // Width and height are multiples of 8, so the row-major bit count divides evenly into
            // bytes below.
            Bitmap bmp = new Bitmap(columns * 8, rows * 8);
            g = Graphics.FromImage(bmp);
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixel;
            g.FillRectangle(Brushes.White, 0, 0, bmp.Width, bmp.Height);
            g.DrawString(printedString, font, Brushes.Black, new PointF(0, -0));
            int pixelCount = bmp.Height * bmp.Width;
            BitArray bits = new BitArray(pixelCount);
            for (int y = 0; y < bmp.Height; y++)
            {
                for (int x = 0; x < bmp.Width; x++)
                {
                    Color c = bmp.GetPixel(x, y);
                    // Any pixel that is not pure white (R+G+B = 255*3) counts as set. The
                    // single-bit rendering hint keeps edges from producing grey.
                    bool pixel = (c.R + c.G + c.B != 765);
                    int index = y * bmp.Width + x;
                    bits[index] = pixel;
                }
            }
            g.Dispose();
            bmp.Dispose();

            StringBuilder ret = new StringBuilder();
            byte[] bytes = new byte[bits.Length / 8];
            // BitArray.CopyTo packs bit 0 into the lowest bit of byte 0, so the leftmost pixel of
            // each group of eight lands in the least significant bit.
            bits.CopyTo(bytes, 0);
            ret.Append((char)27); //ESC
            ret.Append("GH");
            ret.Append(columns.ToString().PadLeft(3, '0'));
            ret.Append(rows.ToString().PadLeft(3, '0'));
            // FormatBytes moves the leftmost pixel to the most significant bit. Example: 48x24
            // pixels give columns 6 and rows 3, so "006003" followed by 144 bytes as 288 hex
            // characters.
            ret.Append(BitConverter.ToString(FormatBytes(bytes)).Replace("-", ""));
            return ret.ToString();
        }

        /// <summary>
        /// Returns a copy of the input with the bit order of each byte reversed, leaving the
        /// caller's array untouched. For example, 0x01 becomes 0x80 and 0x06 becomes 0x60.
        /// </summary>
        public static byte[] FormatBytes(byte[] bytes)
        {
            byte[] chk = new byte[bytes.Length];
            bytes.CopyTo(chk, 0);
            for (int i = 0; i < chk.Length; i++)
            {
                byte rev = 0;
                byte bit = chk[i];
                for (int j = 0; j < 8; j++)
                {
                    // Bit j of the source is written to bit 7-j of the result.
                    bool set = (bit & (1 << j)) != 0;
                    if (set) rev |= (byte)(1 << (7 - j));
                }
                chk[i] = rev;
            }
            return chk;
        }

    }
}
