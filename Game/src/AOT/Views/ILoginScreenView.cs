/*
 * A login view with lockable input that prompts the user and returns the answer through a
 * callback.
 */
using System;

namespace AOT.Views
{
    public interface ILoginScreenView : ILockableInput
    {
        void askUser(string message, string defaultInput, string input, Action<string> answer);
    }
}
