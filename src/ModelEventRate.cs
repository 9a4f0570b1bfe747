/*
 * Passes one DtqQ table. The constructor replaces the empty default with its argument.
 */
using System.Data;

namespace CoefficientsCalculation
{
    public class ModelEventRate
    {
        public DataTable DtqQ_1 = new DataTable();
      
        public ModelEventRate(DataTable DtqQ_2) {
            DtqQ_1 = DtqQ_2;
        }
    }
}
