/*
 * Holds one text entry with a type and Korean and English strings, mapped to the XML attributes
 * NAME, TYPE, KOR and ENG for XmlSerializer.
 */
using System;
using System.Xml.Serialization;

namespace BRILELIN.Data.Model
{
    [Serializable()]
    [XmlRoot("NLSDefinition")]
    public class NLSDefinition
    {
        [XmlAttribute("NAME")]
        public string NLSName { get; set; }
        [XmlAttribute("TYPE")]
        public string NLSType { get; set; }
        [XmlAttribute("KOR")]
        public string Korean { get; set; }
        [XmlAttribute("ENG")]
        public string English { get; set; }
    }
}
