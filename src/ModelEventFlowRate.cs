/*
 * Delivers a flow-rate coefficient array. The six-slot default is replaced by the caller's array.
 */
namespace CoefficientsCalculation
{
    public class ModelEventFlowRate
    {
        public double[] flowRateCoeff1 = new double[6];
        public ModelEventFlowRate(double[] flowRateCoeff2) {
            flowRateCoeff1 = flowRateCoeff2;
        }
    }
}
