/*
 * Defines a contract for lowering an implementer's value by a float amount.
 */
namespace ProgressBar.Utils
{
    public interface IDecrementable
    {
        void DecrementValue (float dec);
    }
}
