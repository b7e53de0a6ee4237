/*
 * Loads the shared atlases, fonts and icon materials, one after another, then signals SUCCESS with
 * no failure path.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

using com.alvoria.anno;
using com.alvoria.anno.gui;

using RalroTix;
using RalroTix.FSM;
using RalroTix.Resources;

namespace AOT.Commands
{
	public class InitializeAtlas : GcState, IState
	{
		public void enter( IFSM fsm, object obj)
		{
			GlobalAtlases.loadGlobalAtlases();
			GlobalFonts.loadGlobalFonts();
			IslandMaterials.@global.loadIconMaterialsFromDummyIconMeshRendererPrefab ();

			fsm.signal(TransitionSignal.SUCCESS);
		}

		public string name() { return "InitializeAtlas"; }
	}
}
