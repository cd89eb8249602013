/*
 * Label template model that XmlSerializer stores: page setup, data fields, graphics, barcode rows,
 * computed fields and an optional QR code, plus the classes describing each part. Load builds the
 * file path from Config, decrypts the root element's text, swaps the decrypted XML in as the
 * document, and deserializes it into a fresh LTemplate. It then fills that template's AIList from
 * the iz values of its data fields and barcode rows. Save writes the current instance as plain,
 * unencrypted XML. FindByAI and FindBySource search only datafields and then barcode rows, never
 * computedfields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Linq;
using System.Xml.Serialization;
using TaltaLin;
using NorveNex;
using System.Linq;

namespace EtLogModel
{
    /// <summary>
    /// The XmlInclude attributes let the serializer recognise subclass instances held in fields
    /// declared with a base type, such as the datafields and graphics lists.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(LImage))]
    [XmlInclude(typeof(LLine))]
    [XmlInclude(typeof(LRectangle))]
    [XmlInclude(typeof(LDataField))]
    [XmlInclude(typeof(LAdHocDate))]
    [XmlInclude(typeof(LAdHocText))]
    [XmlInclude(typeof(LAdHoc))]
    [XmlInclude(typeof(LPageSize))]
    [XmlInclude(typeof(AlignX))]
    [XmlInclude(typeof(LAdHocLabel))]
    public class LTemplate
    {
        public int LabelsPerSSCC { get; set; }
        public LQRCode qrcode { get; set; }

        #region private properties and funcions
        /// <summary>
        /// Gathers distinct non-empty iz values in first-seen order, data fields before barcodes;
        /// e.g. data fields "01", "" and barcodes "01", "10" give ["01", "10"].
        /// </summary>
        private List<string> IZList
        {
            get 
            {
                List<string> l = new List<string>();
                foreach (LDataFieldBase d in datafields)
                    if (!l.Contains(d.iz) && !string.IsNullOrEmpty(d.iz))
                        l.Add(d.iz);
                foreach (LBarCodeRow bcr in barcoderows)
                    foreach (LDataFieldBase d in bcr.barcodes)
                        if (!l.Contains(d.iz) && !string.IsNullOrEmpty(d.iz))
                            l.Add(d.iz);
                return l; 
            }
        }
        /// <summary>
        /// Prefix match on iz where the first hit wins, with data fields searched before barcode
        /// rows: AI "10" matches iz "10" and also "101". An empty AI returns the first field that
        /// has any iz, and no match returns null.
        /// </summary>
        public LDataFieldBase FindByAI(string AI)
        {
            foreach (LDataFieldBase d in datafields)
                if (!string.IsNullOrEmpty(d.iz) && d.iz.StartsWith(AI))
                    return d;
            foreach (LBarCodeRow bcr in barcoderows)
                foreach (LDataFieldBase d in bcr.barcodes)
                    if (!string.IsNullOrEmpty(d.iz) && d.iz.StartsWith(AI))
                        return d;
            return null;
        }
        /// <summary>
        /// Exact match on source; fields with an empty source are skipped, so an empty or null
        /// Source always returns null.
        /// </summary>
        public LDataFieldBase FindBySource(string Source)
        {
            foreach (LDataFieldBase d in datafields)
                if (!string.IsNullOrEmpty(d.source) && d.source == Source)
                    return d;
            foreach (LBarCodeRow bcr in barcoderows)
                foreach (LDataFieldBase d in bcr.barcodes)
                    if (!string.IsNullOrEmpty(d.source) && d.source == Source)
                        return d;
            return null;
        }
        #endregion private properties and functions
        public string version = string.Empty;
        public LPageSetup pagesetup = new LPageSetup();
        public List<LDataFieldBase> datafields = new List<LDataFieldBase>();
        public List<LGraphics> graphics = new List<LGraphics>();
        public List<LBarCodeRow> barcoderows = new List<LBarCodeRow>();
        public List<LComputedField> computedfields = new List<LComputedField>();

        /// <summary>
        /// Load overwrites this with IZList after deserializing, so whatever a file holds for it is
        /// replaced.
        /// </summary>
        [NonSerialized]
        public List<string> AIList = new List<string>();

        /// <summary>
        /// Set by Load to the .tpl path it tried, even when the file is missing or reading fails,
        /// and cleared when the name is empty.
        /// </summary>
        public string lastPathUsed = string.Empty;

        #region constructors
        public LTemplate()
        {
            // XmlSerializer calls this constructor first, so a file without LabelsPerSSCC keeps
            // the default of 2.
            LabelsPerSSCC = 2;
        }
        #endregion constructors
        #region public functions
        public void Save(string TemplateName)
        {
            // A null or empty name throws here instead of writing a file named only ".xml".
            if (string.IsNullOrEmpty(TemplateName))
                throw new FileNotFoundException();
            XmlSerializer xs = new XmlSerializer(typeof(LTemplate));
            // Writes plain XML to AppPath/TemplatesFolder/<name>.xml and overwrites any existing
            // file; Load reads <name>.tpl with encrypted content, so Load does not open this
            // output.
            using (StreamWriter sw = new StreamWriter(Path.Combine(Config.Get("AppPath"), Config.Get("TemplatesFolder"), TemplateName + ".xml"), false, Encoding.UTF8))
            {
                xs.Serialize(sw, this);
            }
        }
        /// <summary>
        /// Returns a new instance rather than filling this one, and only lastPathUsed changes on
        /// this one. A null result means an empty name, a missing file, or any failure, which is
        /// logged.
        /// </summary>
        public LTemplate Load(string TplName)
        {
            try
            {
                if (string.IsNullOrEmpty(TplName))
                {
                    lastPathUsed = string.Empty;
                    return null;
                }
                string path = Path.Combine(Config.Get("AppPath"), Config.Get("TemplatesFolder"), TplName + ".tpl");
                lastPathUsed = path;
                if (!File.Exists(path))
                    return null;
                XmlSerializer xs = new XmlSerializer(typeof(LTemplate));
                XDocument d = XDocument.Load(path);
                try
                {
                    // The root element's text is decrypted with the key Config InternalId plus
                    // UserInfo.cus_id, and the parsed result replaces the document's content. A
                    // missing LTemplate root throws here, the retry throws again, and the outer
                    // catch returns null.
                    d.ReplaceNodes(XElement.Parse(Tools.Decrypt(d.Element("LTemplate").Value, Config.Get("InternalId") + UserInfo.cus_id)));
                }
                catch (Exception) 
                {
                    // If the first key fails in any way, decryption is retried with "0" appended
                    // in place of UserInfo.cus_id; a failure here falls to the outer catch.
                    d.ReplaceNodes(XElement.Parse(Tools.Decrypt(d.Element("LTemplate").Value, Config.Get("InternalId") + "0")));
                }
                Stream stream = new MemoryStream();
                d.Save(stream);
                // Rewinding is needed because Save leaves the position at the end, where the
                // deserializer would find no data.
                stream.Position = 0;
                using (StreamReader sr = new StreamReader(stream, Encoding.UTF8))
                {
                    LTemplate t = (LTemplate)xs.Deserialize(sr);
                    t.AIList = t.IZList;
                    return t;
                }
            }
            catch (Exception ex)
            {
                Tools.LogErr(ex);
                return null;
            }
        }
        #endregion public functions
    }
    [Serializable]
    public class LBarCodeLabel
    {
        public bool visible;
        public LFont font = new LFont { bold = false, name = "Times New Roman", size = 10 };
    }

    [Serializable]
    public class LAdHocDate : LAdHoc
    {
        /// <summary>
        /// This field hides the inherited format field; each placeholder reuses argument 0, giving
        /// year-month-day joined by dashes.
        /// </summary>
        public string format = "{0:yyyy}-{0:MM}-{0:dd}";
    }
    [Serializable]
    public class LAdHocText : LAdHoc
    {
        public string format = "{0}";
    }

    [Serializable]
    public class LDataFieldBase
    {
        public string iz;
        public string source = string.Empty;
        public string value = string.Empty;
        public string format = "{0}";
        public int order = 0;
        public bool required = false;
        public LSubstring substring = new LSubstring { start = 0, length = int.MaxValue };
    }
    [Serializable]
    public class LDataField : LDataFieldBase
    {
        public LPosition position = new LPosition { X = 0, Y = 0 };
        public LFont font = new LFont { bold = false, name = "Times New Roman", size = 10 };
    }
    [Serializable]
    public class LAdHoc : LDataFieldBase
    {
        public LPosition position = new LPosition {X = 0, Y = 0};
        public LFont font = new LFont {bold = false, name = "Times New Roman", size = 10};
        public string label = string.Empty;
    }
    [Serializable]
    public class LQRCode
    {
        /// <summary>
        /// Data fields default their position to (0, 0), but this position, like the one in
        /// LBarCodeRow, stays null unless the file sets it.
        /// </summary>
        public LPosition position = null;
        public float size;
        public AlignX align;
    }
    [Serializable]
    public class LBarCodeRow
    {
        public LPosition position = null;
        public float module;
        public float height;
        public AlignX align;
        public List<LDataFieldBase> barcodes = new List<LDataFieldBase>();
        public LBarCodeLabel barcodelabel = new LBarCodeLabel();
        public CodeType type = CodeType.GS1_128;
    }
    [Serializable]
    public class LPageSetup
    {
        public bool landscape;
        public int columns;
        public int rows;
        /// <summary>
        /// format stays null and columns and rows stay 0 unless the file sets them; width and
        /// height default to 100 and footer to 90.
        /// </summary>
        public string format = null;
        public int width = 100;
        public int height = 100;
        public float footer = 90;
        public List<LAdHocLabel> adhoclabels = new List<LAdHocLabel>();
    }
    [Serializable]
    public class LPosition
    {
        public float X;
        public float Y;
    }
    [Serializable]
    public class LAdHocLabel
    {
        public string adhocname;
        public string label;
    }
    [Serializable]
    public class LPageSize
    {
        public int width = 0;
        public int height = 0;
    }
    [Serializable]
    public class LFont
    {
        public string name;
        public float size;
        public bool bold;
    }
    /// <summary>
    /// Empty base for the graphics list; its own XmlInclude lets the three shape types be
    /// serialized where LGraphics is declared.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(LImage))]
    [XmlInclude(typeof(LLine))]
    [XmlInclude(typeof(LRectangle))]
    public class LGraphics
    {

    }
    [Serializable]
    public class LLine : LGraphics
    {
        public LPosition start;
        public LPosition end;
        public float linewidth = 1;
    }
    [Serializable]
    public class LRectangle : LGraphics
    {
        public LPosition leftupper;
        public LPosition dimensions;
        public float linewidth = 1;
    }
    [Serializable]
    public class LImage : LGraphics
    {
        public LPosition leftupper;
        public string path = "";
    }

    [Serializable]
    public class LSubstring
    {
        public int start;
        public int length;
        public bool usespace = true;
    }
}
