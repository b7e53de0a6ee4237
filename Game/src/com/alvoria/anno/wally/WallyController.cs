using com.alvoria.anno.communication;
using com.alvoria.anno.component;
using com.alvoria.anno.components;
using com.alvoria.anno.map;

namespace com.alvoria.anno.wally
{
	/// <summary>
	/// The wallies of the island shown: small things on the map (animations or buildings) the
	/// player can click, one per wally reference component of that island. A click is sent to the
	/// server once; the wally then blinks for CLICK_BLINK_MS.
	/// </summary>
	public static class WallyController
	{
		public const int CLICK_BLINK_MS = 1500;

		public static flash.Vector<Wally> sWallies = new flash.Vector<Wally>();

		/// <summary>
		/// Tint of a highlighted wally.
		/// </summary>
		public static flash.geom.ColorTransform sHighlightColorTransform;

		public static void initWallyColorTransform()
		{
			sHighlightColorTransform = new flash.geom.ColorTransform(1.3, 1.3, 1.3, 1, 0, 0, 0, 0);
		}

		/// <summary>
		/// Builds the wallies of the island now shown from the zone's wally references.
		/// </summary>
		public static void islandChange()
		{
			sWallies.length = 0;
			foreach (ComponentVO component in @global.ui.mComponentController_Zone.getComponentDataList(ComponentTypes.WALLY_REFERENCE))
			{
				updateReference(component as WallyReferenceVO);
			}
		}

		/// <summary>
		/// Creates or renews the wally of the reference when it belongs to the island shown.
		/// </summary>
		public static void updateReference(WallyReferenceVO _reference)
		{
			if (_reference == null || _reference.refIslandId != @global.ui.mVisibleIslandId)
			{
				return;
			}
			Wally wally = findWallyByReference(_reference);
			if (wally == null)
			{
				wally = new Wally();
				sWallies.push(wally);
			}
			wally.mReference = _reference;
			wally.mGridId = _reference.gridIndex;
			wally.mRemoveMe = false;
			if (_reference.definition != null && _reference.definition.type == WallyType.ANIMATION && wally.mAnimation == null)
			{
				wally.mAnimation = @global.ui.mGoSetListAnimationManager.createGoSetListAnimation(_reference.gridIndex, _reference.definition.value);
			}
		}

		/// <summary>
		/// The wally is removed with the next renderPrepare.
		/// </summary>
		public static void removeWallyReference(WallyReferenceVO _reference)
		{
			Wally wally = findWallyByReference(_reference);
			if (wally != null)
			{
				wally.mRemoveMe = true;
			}
		}

		/// <summary>
		/// The reference of the active, clickable wally at the cell, or null.
		/// </summary>
		public static WallyReferenceVO findWally(int _grid)
		{
			foreach (Wally wally in sWallies)
			{
				if (!wally.mRemoveMe && wally.mGridId == _grid && wally.mReference != null && wally.mReference.active && wally.mReference.interactive)
				{
					return wally.mReference;
				}
			}
			return null;
		}

		public static Wally findWallyByReference(WallyReferenceVO _reference)
		{
			if (_reference == null)
			{
				return null;
			}
			foreach (Wally wally in sWallies)
			{
				if (wally.mReference == _reference || (wally.mReference != null && wally.mReference.entityNr == _reference.entityNr))
				{
					return wally;
				}
			}
			return null;
		}

		/// <summary>
		/// The first click on a wally is sent to the server; later clicks are ignored.
		/// </summary>
		public static void _wallyClicked(Wally _wally)
		{
			if (_wally == null || _wally.mClicked)
			{
				return;
			}
			_wally.mClicked = true;
			_wally.mBlinkTime = CLICK_BLINK_MS;
			WallyClickedNotificationVO message = new WallyClickedNotificationVO();
			message.entityId = _wally.mReference.entityNr;
			message.islandId = _wally.mReference.refIslandId;
			@global.ui.mClientMessages.sendMessage(COMMAND.WALLY_CLICKED, message);
		}

		/// <summary>
		/// Counts the blinking down by the frame's milliseconds and drops the removed wallies.
		/// </summary>
		public static void renderPrepare(int _deltaMs)
		{
			foreach (Wally wally in sWallies)
			{
				if (wally.mBlinkTime > 0)
				{
					wally.mBlinkTime = System.Math.Max(0, wally.mBlinkTime - _deltaMs);
				}
			}
			sWallies.getInternalList().RemoveAll(wally => wally.mRemoveMe);
		}
	}
}
