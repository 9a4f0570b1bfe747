/*
 * Carries four indices for a copy step: a density index and an rgr index, plus their zero
 * counterparts.
 */
namespace CoefficientsCalculation
{
    public class ModelEventCopyDensity
    {
        public int densIndex;
        public int rgrIndex;
        public int zeroDensIndex;
        public int zeroRgrIndex;

        /// <summary>
        /// The parameters share the field names, so this. is needed to reach the fields rather than
        /// the parameters.
        /// </summary>
        public ModelEventCopyDensity(int densIndex, int rgrIndex, int zeroDensIndex, int zeroRgrIndex)
        {
            this.densIndex = densIndex;
            this.rgrIndex = rgrIndex;
            this.zeroDensIndex = zeroDensIndex;
            this.zeroRgrIndex = zeroRgrIndex;
        }
    }
}
