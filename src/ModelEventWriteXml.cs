/*
 * Carries a single path string, pathSaveFile1.
 */
namespace CoefficientsCalculation
{
    public class ModelEventWriteXml
    {
        public string pathSaveFile1;

        public ModelEventWriteXml(string pathSaveFile2) {
            pathSaveFile1 = pathSaveFile2;
        }
    }
}
