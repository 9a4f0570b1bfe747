/*
 * Groups an integer count, a double time value and a name.
 */
namespace CoefficientsCalculation
{
    public class Step
    {
        public int sumStep {set; get;}
        public double dateTimeStep { set; get; }
        public string nameStep {set; get;}
    }
}
