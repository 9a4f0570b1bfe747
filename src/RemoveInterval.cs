/*
 * Adds two integer bounds, leftRemove and rightRemove, to Axis.
 */
namespace CoefficientsCalculation
{
    public class RemoveInterval : Axis
    {
        public int leftRemove { get; set; }
        public int rightRemove { get; set; }
    }
}
