/*
 * Same shape as the cut payload. It carries filtered point lists, the minimum scale value, current
 * start and finish times, and the starting and current max/min lists.
 */
using System.Collections.Generic;
using ZedGraph;

namespace CoefficientsCalculation
{
    public class ModelEventReturnRemote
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
       /// Each parameter ending in 2 is stored as given in the matching field ending in 1. The
       /// lists stay shared with the sender, so changes made after the event is raised are visible
       /// to the receiver.
       /// </summary>
       public ModelEventReturnRemote(List<PointPairList> filtredArrList2, int minScaleOfMassive2, double nowTimeStart2, double nowTimeFinish2, List<double> startMaxValue2, List<double> startMinValue2, List<double> maxList2, List<double> minList2)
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
