/*
 * Maps one file element: path and type attributes plus either point children for type tar or
 * surface children for type cor; addXMLFile sets the other list to null, which XmlSerializer
 * omits.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CoefficientsCalculation
{
    [XmlRoot(ElementName = "file")]
    public class _File
    {
        [XmlElement(ElementName = "point")]
        public List<Point> Point { get; set; }
        [XmlAttribute(AttributeName = "path")]
        public string Path { get; set; }
        [XmlAttribute(AttributeName = "type")]
        public string Type { get; set; }
        [XmlElement(ElementName = "surface")]
        public List<Surface> Surface { get; set; }
    }
}
