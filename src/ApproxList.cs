/*
 * Holds four lists of doubles that start empty when constructed, so none of them is null unless a
 * caller replaces it through its setter.
 */
using System.Collections.Generic;

namespace CoefficientsCalculation
{
    public class ApproxList
    {
        public ApproxList()
        {
            approxTemp1 = new List<double>();
            approxTemp2 = new List<double>();
            approxFreq = new List<double>();
            approxTic = new List<double>();
        }

        public List<double> approxTemp1 { get; set; }

        public List<double> approxTemp2 { get; set; }

        public List<double> approxFreq { get; set; }

        public List<double> approxTic { get; set; }
    }
}
