/*
 * A contract for views whose input can be turned on or off.
 */
namespace AOT.Views
{
    public interface ILockableInput
    {
        void enableInput(bool enable);
    }
}
