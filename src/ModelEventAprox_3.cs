/*
 * Pairs a coefficient array with an integer. The constructor swaps the three-slot default array
 * for the caller's array.
 */
namespace CoefficientsCalculation
{
    public class ModelEventAprox_3
    {
        public int _num3;
        public double[] aa3 = new double[3];
        public ModelEventAprox_3(double[] _a3, int num3)
        {
            aa3 = _a3;
            _num3 = num3;
        }
    }
}
