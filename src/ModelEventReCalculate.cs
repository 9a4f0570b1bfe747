/*
 * Carries the result of a recalculation. It holds new point lists for a main series and an error
 * series, each with its own name, colour and max/min lists. It also holds visibility flags, a
 * recalculation check flag and updated overall max/min lists.
 */
using System.Collections.Generic;
using ZedGraph;

namespace CoefficientsCalculation
{
    public class ModelEventReCalculate
    {
        public List<PointPairList> newfiltredArr1;
        public List<PointPairList> newFiltredArrError1;
        public string newName1;
        public string newColor1;
        public string newNameError1;
        public string newColorError1;
        public List<double> newMax1;
        public List<double> newMin1;
        public List<double> newMaxError1;
        public List<double> newMinError1;
        public List<bool> newVisible1;
        public bool newReCalcCheck1;
        public List<double> newMaxList1;
        public List<double> newMinList1;


        /// <summary>
        /// Each parameter ending in 2 goes to the same-stem field ending in 1 without any checks,
        /// so null lists or strings pass straight through. The lists are shared with the sender,
        /// not copied, so both sides see any later change.
        /// </summary>
        public ModelEventReCalculate(List<PointPairList> newfiltredArr2, List<PointPairList> newFiltredArrError2, string newName2, string newColor2, string newNameError2, string newColorError2, List<double> newMax2, List<double> newMin2, List<double> newMaxError2, List<double> newMinError2, List<bool> newVisible2, bool newReCalcCheck2,
            List<double> newMaxList2, List<double> newMinList2)
        {
            newfiltredArr1 = newfiltredArr2;
            newFiltredArrError1 = newFiltredArrError2;
            newName1 = newName2;
            newColor1 = newColor2;
            newNameError1 = newNameError2;
            newColorError1 = newColorError2;
            newMax1 = newMax2;
            newMin1 = newMin2;
            newMaxError1 = newMaxError2;
            newMinError1 = newMinError2;
            newVisible1 = newVisible2;
            newReCalcCheck1 = newReCalcCheck2;
            newMaxList1 = newMaxList2;
            newMinList1 = newMinList2;
        }
    }
}
