using PureMVC.Interfaces;
using PureMVC.Patterns;

using com.alvoria.anno;
using com.alvoria.anno.gui.model;

namespace AOT.Commands
{
	public class IslandLoadedCommand : SimpleCommand
	{
		public override void execute( INotification notification )
		{
			Globals.isIslandLoaded = true;
			// A jump that had to switch islands goes on once the island is there.
			if (@global.ui.mJumpToActive)
			{
				ZoneProxy.continueJumpTo();
			}
		}
	}
}
