/*
 * Packs the results of an XML read into one event. It holds a main table, a list of attribute
 * strings, a list of further tables, the _sumNameXml string and the _p list.
 */
using System.Collections.Generic;
using System.Data;
namespace CoefficientsCalculation
{
    public class ModelEventReadXml
    {
        public DataTable dt1 = new DataTable();
        public List<string> attribyte1 = new List<string>();
        public List<string> _p1 = new List<string>();
        public List<DataTable> listDt1 = new List<DataTable>();
        public string _sumNameXml1;

        /// <summary>
        /// Each assignment is independent, so assigning _p2 first, although it is the last
        /// parameter, changes nothing. Every default object created at declaration is replaced.
        /// </summary>
        public ModelEventReadXml(DataTable dt2, List<string> attribyte2, List<DataTable> listDt2, string _sumNameXml2, List<string> _p2) {
            _p1 = _p2;
            _sumNameXml1 = _sumNameXml2;
            dt1 = dt2;
            attribyte1 = attribyte2;
            listDt1 = listDt2;

        }

    }
 }
