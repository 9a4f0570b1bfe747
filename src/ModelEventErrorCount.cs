/*
 * Reports an error by its number, with an optional type string.
 */
namespace CoefficientsCalculation
{
    public class ModelEventErrorCount
    {
        public int errorNumber1;
        public string errorType1;

        public ModelEventErrorCount(int errorNumber2, string errorType2){
        errorNumber1=errorNumber2;
        errorType1=errorType2;

        }
        /// <summary>
        /// With this overload errorType1 stays null, so readers must handle a missing type.
        /// </summary>
        public ModelEventErrorCount(int errorNumber2) {
            errorNumber1 = errorNumber2;
        
        }
    }
}
