/*
 * Bundles pressure coefficients with the DtPressTic and DtPressADC tables.
 */
using System.Data;

namespace CoefficientsCalculation
{
    public class ModelEventPressureAprox
    {
        public double[] pressureCoeff1 = new double[3];
        public DataTable DtPressTic1 = new DataTable();
        public DataTable DtPressADC1 = new DataTable();
        /// <summary>
        /// All three initial values are discarded. The fields end up holding the caller's own array
        /// and tables, not copies.
        /// </summary>
        public ModelEventPressureAprox(DataTable DtPressTic2, DataTable DtPressADC2, double[] pressureCoeff2) {
            pressureCoeff1 = pressureCoeff2;
            DtPressTic1 = DtPressTic2;
            DtPressADC1 = DtPressADC2;
        }
       
    }
}
