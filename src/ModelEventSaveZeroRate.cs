/*
 * Marks a time interval by its left and right times.
 */
namespace CoefficientsCalculation
{
    public class ModelEventSaveZeroRate
    {
        public double leftTime;
        public double rightTime;

        /// <summary>
        /// Both times are stored exactly as passed, in whatever order the caller gives them.
        /// </summary>
        public ModelEventSaveZeroRate(double leftTime, double rightTime)
        {
            this.leftTime = leftTime;
            this.rightTime = rightTime;
        }
    }
}
