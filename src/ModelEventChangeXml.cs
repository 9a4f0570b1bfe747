/*
 * Describes one cell edit: a row index, a column index, and the new value kept as unparsed text.
 */
namespace CoefficientsCalculation
{
    public class ModelEventChangeXml
    {
        public int row1;
        public int column1;
        public string newValue1;

        public ModelEventChangeXml(int row2, int column2, string newValue2) {
            row1 = row2;
            column1 = column2;
            newValue1 = newValue2;
        }
    }
}
