/*
 * Describes a zoom. It holds integer left and right borders, the current max/min lists, the
 * current start and finish times, the filter flag and a double-click flag.
 */
using System.Collections.Generic;

namespace CoefficientsCalculation
{
     public class ModelEventZoom
    {
        public int leftBorder1;
        public int rightBorder1;
        public List<double> maxList1;
        public List<double> minList1;
        public double nowTimeStart1;
        public double nowTimeFinish1;
        public bool filterOfMassives1;
        public bool doubleClickCheck1;

        /// <summary>
        /// Borders arrive as ints and times as doubles, and both are stored unchanged. The max/min
        /// lists are shared with the caller rather than copied.
        /// </summary>
        public ModelEventZoom(int leftBorder2, int rightBorder2, List<double> maxList2, List<double> minList2, double nowTimeStart2, double nowTimeFinish2, bool filterOfMassives2, bool doubleClickCheck2){
            
            leftBorder1 = leftBorder2;
            rightBorder1 = rightBorder2;
            maxList1 = maxList2;
            minList1 = minList2;
            nowTimeStart1 = nowTimeStart2;
            nowTimeFinish1 = nowTimeFinish2;
            filterOfMassives1 = filterOfMassives2;
            doubleClickCheck1 = doubleClickCheck2;
        }
    }
}
