/*
 * Stores a start and a stop value, both as doubles.
 */
namespace CoefficientsCalculation
{
    public class DataTimeRecord
    {
        public double dateTimeStart {get;set;}
        public double dateTimeStop { get; set; }

    }
}
