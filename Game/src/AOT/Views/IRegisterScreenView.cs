/*
 * A registration view with lockable input that reports the entered email, the password and both
 * consent choices.
 */
namespace AOT.Views
{
    public interface IRegisterScreenView : ILockableInput
    {
        string getEmail();
        string getUplayPassword();
        bool isAcceptingTermsAndConditions();
        bool isAcceptingDataCollection();
    }
}
