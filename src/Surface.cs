/*
 * Maps one surface element: coefficients a0, a1, a2, a11, a22, a12 and the index p, all as
 * strings. Model writes them with seven decimals in the current culture and parses A0 back with
 * Double.Parse.
 */
using System.Xml.Serialization;

namespace CoefficientsCalculation
{
    [XmlRoot(ElementName = "surface")]
    public class Surface
    {
        [XmlElement(ElementName = "a0")]
        public string A0 { get; set; }
        [XmlElement(ElementName = "a1")]
        public string A1 { get; set; }
        [XmlElement(ElementName = "a2")]
        public string A2 { get; set; }
        [XmlElement(ElementName = "a11")]
        public string A11 { get; set; }
        [XmlElement(ElementName = "a22")]
        public string A22 { get; set; }
        [XmlElement(ElementName = "a12")]
        public string A12 { get; set; }
        [XmlElement(ElementName = "p")]
        public string P { get; set; }
    }
}
