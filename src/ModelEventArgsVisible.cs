/*
 * Reports a visibility change for one axis: which axis, by number, and its new shown state.
 */
using ZedGraph;
namespace CoefficientsCalculation
{
    public class ModelEventArgsVisible
    {

        public bool visibleStatus;
        public int numOfVisibleAxis1;

       /// <summary>
       /// The axis number comes first in the argument list, then the flag.
       /// </summary>
       public ModelEventArgsVisible(int numOfVisibleAxis2, bool changedVisible)
        {
            visibleStatus = changedVisible;
            numOfVisibleAxis1 = numOfVisibleAxis2;
        }
    }
}
