/*
 * Bundles the display state of a whole file into one event object. It holds the axis count,
 * filtered point lists, colour strings, axis names, visibility flags, file date and name, time
 * span, the starting and current max/min lists, and the filter flag.
 */
using System.Collections.Generic;
using ZedGraph;

namespace CoefficientsCalculation
{
    public class ModelEventArgs
    {
        public int numAxis1;
        public int minScaleOfMassive1;
        public double dateOfFile1;
        public string nameOfFile1;
        public List<string> numColor1;
        public List<PointPairList> newfiltredArrList1;
       public List<string> nameOfAxis1;
       public List<bool> visibleAxis1;
       public double fileTimeStart1;
       public double fileTimeFinish1;
        public List<double> startMaxList1;
        public List<double> startMinList1;
        public List<double> maxList1;
        public List<double> minList1;
        public bool filterOfMassives1;

       /// <summary>
       /// Each parameter ending in 2 goes to the field with the same stem ending in 1. The lists
       /// are stored by reference, not copied, so later changes made by the sender show through to
       /// the receiver. Nothing is checked, so null arguments stay null.
       /// </summary>
       public ModelEventArgs(int numAxis2, List<PointPairList> newfiltredArrList2, List<string> numColor2, List<string> nameOfAxis2, int minScaleOfMassive2, List<bool> visibleAxis2, double dateOfFile2, string nameOfFile2, double fileTimeStart2, double fileTimeFinish2, List<double> startMaxList2, List<double> startMinList2, List<double> maxList2, List<double> minList2, bool filterOfMassives2 )
        {
            numAxis1 = numAxis2;
            newfiltredArrList1 = newfiltredArrList2;
            numColor1 = numColor2;
            nameOfAxis1 = nameOfAxis2;
            minScaleOfMassive1 = minScaleOfMassive2;
            visibleAxis1 = visibleAxis2;
            dateOfFile1 = dateOfFile2;
            nameOfFile1 = nameOfFile2;
            fileTimeStart1 = fileTimeStart2;
            fileTimeFinish1 = fileTimeFinish2;
            startMaxList1 = startMaxList2;
            startMinList1 = startMinList2;
            maxList1 = maxList2;
            minList1 = minList2;
            filterOfMassives1 = filterOfMassives2;
        }
    }
}
