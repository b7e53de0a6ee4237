/*
 * Removes the scene named by the notification body; the body must be a string, or the cast throws.
 */
using RalroTix;
using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace AOT.Commands
{
    /**
     * Removes a specified view.
     */
    public class RemoveSceneCommand : SimpleCommand
    {
        override public void execute(INotification n)
        {
            string viewName = (string)n.body;
            Scene.remove(viewName);
        }
    }
}
