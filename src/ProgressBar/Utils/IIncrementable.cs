/*
 * Defines a contract for raising an implementer's value by a float amount.
 */
namespace ProgressBar.Utils
{
    public interface IIncrementable
    {
        void IncrementValue (float inc);
    }
}
