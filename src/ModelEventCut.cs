/*
 * Event payload for a cut. It carries the new filtered point lists, the minimum scale value, the
 * current start and finish times, and the per-axis starting and current max/min lists.
 */
using System.Collections.Generic;
using ZedGraph;

namespace CoefficientsCalculation
{
    public class ModelEventCut
    {
        public List<PointPairList> filtredArrList1;
        public int minScaleOfMassive1;
        public double nowTimeStart1;
        public double nowTimeFinish1;
        public List<double> startMaxValue1;
        public List<double> startMinValue1;
        public List<double> maxList1;
        public List<double> minList1;
        /// <summary>
        /// Each parameter ending in 2 is stored in the matching field ending in 1. The lists are
        /// kept by reference, so the receiver sees the sender's own objects. The
        /// startMaxValue/startMinValue pair plays the role of the startMaxList/startMinList
        /// properties of GraphFile.
        /// </summary>
        public ModelEventCut(List<PointPairList> filtredArrList2, int minScaleOfMassive2, double nowTimeStart2, double nowTimeFinish2, List<double> startMaxValue2, List<double> startMinValue2, List<double> maxList2, List<double> minList2)
        {
            filtredArrList1 = filtredArrList2;
            minScaleOfMassive1 = minScaleOfMassive2;
            nowTimeStart1 = nowTimeStart2;
            nowTimeFinish1 = nowTimeFinish2;
            startMaxValue1 = startMaxValue2;
            startMinValue1 = startMinValue2;
            maxList1 = maxList2;
            minList1 = minList2;
        }
    }
}
