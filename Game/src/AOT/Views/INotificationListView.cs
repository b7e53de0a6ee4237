/*
 * A view whose notification list is updated from a list of untyped objects.
 */
using System.Collections.Generic;

using PureMVC.Patterns;

namespace AOT.Views
{
    public interface INotificationListView
    {
        void updateNotificationList(List<object> data);
    }
}
