/*
 * Carries two paths, RPTPath and XMLPath, which are always set together.
 */
namespace CoefficientsCalculation
{
    public class ModelEventGetTextFile
    {
        public string RPTPath;
        public string XMLPath;

        public ModelEventGetTextFile(string rPtPath,string xMLPath) {
        RPTPath = rPtPath;
        XMLPath = xMLPath;
        
        }
    }
}
