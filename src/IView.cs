/*
 * Lets a view receive the controller that handles its user commands.
 */
namespace CoefficientsCalculation
{
    public interface IView
    {
        void setController(IController cont);
    }
}
