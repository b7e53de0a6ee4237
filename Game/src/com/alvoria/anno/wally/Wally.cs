/*
 * Defines the client object for a Wally map figure: a moveable map object holding its reference
 * data, animation, building, grid id and click state. The file also defines a sealed concrete
 * WallyBaseDefinitionVO over its base. Rendering happens only while the reference is active and
 * its definition type is ANIMATION, and only when an animation is set.
 */
namespace com.alvoria.anno.wally {
	using System;
	using com.alvoria.anno.component;
	using com.alvoria.anno.item;
	using com.alvoria.anno.serialization;
	using FluorineFx.AMF3;
	using flash;


	public class Wally : flash.Object, com.alvoria.anno.go.MoveableMapObject {

		public Wally() {
		}

		public WallyReferenceVO mReference;
		public com.alvoria.anno.map.GoSetListAnimationItem mAnimation;
		public com.alvoria.anno.go.Building mBuilding;
		public int mGridId;
		public int mBlinkTime;
		public bool mRemoveMe;
		public bool mClicked;

		public virtual void renderMoveableMapObject() {
			if (!this.mReference.active) return;
			switch (flash.Object.EvaluateSwitch<WallyType>(this.mReference.definition.type, WallyType.ANIMATION)) {
				case 0:
				{
					if (this.mAnimation != null) {
						@global.ui.mGoSetListAnimationManager.render(this.mAnimation);
					}
					break;
				}
			}
		}

		/// <summary>
		/// Reads the animation's pixel position, so mAnimation must be set before the map asks for
		/// coordinates.
		/// </summary>
		public virtual int getMX() {
			return this.mAnimation.pixelPos.x;
		}

		public virtual int getMY() {
			return this.mAnimation.pixelPos.y;
		}
	}

	public sealed class WallyBaseDefinitionVO : BaseWallyBaseDefinitionVO {
		public WallyBaseDefinitionVO() {
		}
	}
}
