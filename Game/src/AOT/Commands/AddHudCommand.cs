/*
 * Command that builds the GUI of the GUILoader passed as the notification body; a null body does
 * nothing.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using UnityEngine;


namespace AOT.Commands
{

    public class AddHudCommand : SimpleCommand
    {
        public override void execute(INotification n)
        {
			GUILoader guiLoader = (GUILoader)n.body;

			if (guiLoader == null) return;

			guiLoader.instantiateGUI();
        }
    }
}
