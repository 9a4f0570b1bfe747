/*
 * An internal class with only an empty constructor and no fields or methods.
 */
using ZedGraph;

namespace CoefficientsCalculation
{
    class RemoveCode
    {
        public RemoveCode() {
        }
    }
}
