/*
 * XML mapping for the eeprom element, read and written as version and datetime attributes, both
 * kept as raw strings.
 */
using System;
using System.Xml.Serialization;

namespace CoefficientsCalculation
{
    [XmlRoot(ElementName = "eeprom")]
    public class Eeprom
    {
        [XmlAttribute(AttributeName = "version")]
        public string Version { get; set; }
        [XmlAttribute(AttributeName = "datetime")]
        public string Datetime { get; set; }
    }
}
