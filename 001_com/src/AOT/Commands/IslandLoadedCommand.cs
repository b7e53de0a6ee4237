using PureMVC.Interfaces;
using PureMVC.Patterns;

using com.alvoria.anno;

namespace AOT.Commands
{
	public class IslandLoadedCommand : SimpleCommand
	{
		public override void execute( INotification notification )
		{
			Globals.isIslandLoaded = true;
		}
	}
}
