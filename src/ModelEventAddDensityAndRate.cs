/*
 * An empty event payload. Only the type itself carries the signal.
 */
namespace CoefficientsCalculation
{
    public class ModelEventAddDensityAndRate
    {
        public ModelEventAddDensityAndRate() {
        }
    }
}
