/*
 * Root report XML: eeprom header, sn string and a flat run of file elements; addXMLFile replaces
 * File with six entries.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CoefficientsCalculation
{
    [XmlRoot(ElementName = "report")]
    public class Report
    {
        [XmlElement(ElementName = "eeprom")]
        public Eeprom Eeprom { get; set; }
        [XmlElement(ElementName = "sn")]
        public string Sn { get; set; }
        [XmlElement(ElementName = "file")]
        public List<_File> File { get; set; }
    }
}
