/*
 * Pairs a coefficient array with an integer. The constructor swaps the six-slot default array for
 * the caller's array.
 */
namespace CoefficientsCalculation
{
    public class ModelEventAprox_6
    {
       public int _num6;
       public double[] aa6 = new double[6];
       public ModelEventAprox_6(double[] _a6, int num6)
        {
             aa6 = _a6;
             _num6 = num6;
        }
    }
}
