/*
 * A button view on which a notification count is set.
 */
using PureMVC.Patterns;

namespace AOT.Views
{
    public interface INotificationButtonView
    {
        void setNotificationCount(int count);
    }
}
