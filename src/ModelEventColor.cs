/*
 * Names an axis by number and gives it a new colour. The colour is held as a string, not as a
 * Color value.
 */
using ZedGraph;

namespace CoefficientsCalculation
{
    public class ModelEventColor
    {
        public int numberOfAxis1;
        public string colorOfAxis1;
       public  ModelEventColor(int numberOfAxis2, string colorOfAxis2){
            numberOfAxis1 = numberOfAxis2;
            colorOfAxis1 = colorOfAxis2;
        }
    }
}
