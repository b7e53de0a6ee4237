using RalroTix;
using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace AOT.Commands
{
    /**
     * Loads a specified view.
     *
     * The INotification parameter is the name of the scene to be added to the
     * Scene group.
     */
    public class AddSceneCommand : SimpleCommand
    {
        override public void execute(INotification n)
        {
            // The body is either an IAnchors, in which case n.type is the scene name, or a plain
            // scene name string.
            IAnchors anchors = n.body as IAnchors;

            if (anchors != null)
            {
                anchors.addScene(n.type);
            }
            else
            {
                // Any other body type throws InvalidCastException.
                string sceneName = (string)n.body;
                Scene.addToRoot(sceneName);
            }
        }
    }
}
