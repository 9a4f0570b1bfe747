/*
 * Maps a tar table point to x and y elements, kept as strings that Model formats and parses.
 */
using System.Xml.Serialization;

namespace CoefficientsCalculation
{
    [XmlRoot(ElementName = "point")]
    public class Point
    {
        [XmlElement(ElementName = "x")]
        public string X { get; set; }
        [XmlElement(ElementName = "y")]
        public string Y { get; set; }
    }
}
