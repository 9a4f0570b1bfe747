/*
 * A payload with no fields; the event type is the message.
 */
namespace CoefficientsCalculation
{
    public class ModelEventSaveTextFile
    {
        public ModelEventSaveTextFile() {
        }
    }
}
