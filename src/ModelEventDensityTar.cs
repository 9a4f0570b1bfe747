/*
 * Hands over two tables in one event. Both fields start as empty tables, and the constructor
 * replaces both.
 */
using System.Data;

namespace CoefficientsCalculation
{
    public class ModelEventDensityTar
    {
        public DataTable DtRoTic_1 = new DataTable();
        public DataTable DtRoRo0_1 = new DataTable();
        /// <summary>
        /// The RoRo0 table comes first in the argument list, even though the Tic field is declared
        /// first.
        /// </summary>
        public ModelEventDensityTar(DataTable DtRoRo0_2, DataTable DtRoTic_2) {
            DtRoRo0_1 = DtRoRo0_2;
            DtRoTic_1 = DtRoTic_2;
        }
    }
}
