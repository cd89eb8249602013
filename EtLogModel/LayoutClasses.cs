/*
 * Computed label fields that belong in the template's computedfields list: each adds a position
 * and font to LDataFieldBase and supplies its own default format. The XmlInclude list lets
 * XmlSerializer write and read each subtype through the base type. Each comment string is emitted
 * as an XML attribute alongside the field.
 */
using System;
using System.Xml.Serialization;

namespace EtLogModel
{
    [Serializable]
    [XmlInclude(typeof(LPageCounter))]
    [XmlInclude(typeof(LCurrentDate))]
    [XmlInclude(typeof(LSSCCCounter))]
    [XmlInclude(typeof(LLabelCounter))]
    [XmlInclude(typeof(LMath))]
    public class LComputedField : LDataFieldBase
    {
        public LPosition position = new LPosition {X = 0, Y = 0};
        public LFont font = new LFont { bold = false, name = "Times New Roman", size = 10 };
    }

    [Serializable]
    public class LPageCounter : LComputedField
    {
        [XmlAttribute]
        public string comment = "W elemencie 'format' można używać: {0} - bieżąca strona oraz {1} - ilość stron. Np. 'str. {0}/{1}' da w wyniku napis 'str. 1/5'";
        /// <summary>
        /// This field hides the inherited format, so code reading it through an LDataFieldBase or
        /// LComputedField reference sees "{0}"; with string.Format, 3 and 7 give "3/7".
        /// </summary>
        public string format = "{0}/{1}";
    }

    [Serializable]
    public class LLabelCounter : LComputedField
    {
        [XmlAttribute]
        public string comment = "W elemencie 'format' można używać: {0} - bieżąca etykieta oraz {1} - ilość etykiet. Np. 'etykieta {0}/{1}' da w wyniku napis 'etykieta 1/5'";
        public string format = "{0}/{1}";
    }

    [Serializable]
    public class LSSCCCounter : LComputedField
    {
        [XmlAttribute]
        public string comment = "W elemencie 'format' można używać: {0} - bieżąca etykieta oraz {1} - ilość etykiet. Np. 'etykieta {0}/{1}' da w wyniku napis 'etykieta 1/5'";
        public string format = "{0}/{1}";
    }

    [Serializable]
    public class LCurrentDate : LComputedField
    {
        [XmlAttribute]
        public string comment = "Przykład elementu 'format': {0:yyyy}-{0:MM}-{0:dd} {0:HH}:{0:mm}:{0:ss} da w wyniku datę: 2014-09-03 10:27:26. Szczegóły na http://msdn.microsoft.com/pl-pl/library/8kb3ddd4(v=vs.110).aspx";
        public string format = "{0:yyyy}-{0:MM}-{0:dd}";


    }
    
    [Serializable]
    public class LMath : LComputedField
    {
        [XmlAttribute]
        public string comment = "W elemencie 'format' można używać: {0} - bieżąca etykieta oraz {1} - ilość etykiet. Np. 'etykieta {0}/{1}' da w wyniku napis 'etykieta 1/5'";
        /// <summary>
        /// Uses three placeholders; string.Format with 2, 3 and 5 gives "2 + 3 = 5".
        /// </summary>
        public string format = "{0} + {1} = {2}";
    }
}
