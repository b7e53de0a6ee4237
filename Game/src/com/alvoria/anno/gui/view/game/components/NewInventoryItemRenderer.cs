/*
 * Empty DisplayObject subclass that adds no members to its base.
 */
using com.alvoria.anno.communication;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using UnityEngine;
using flash.display;

namespace com.alvoria.anno.gui.view.game.components {
	public class NewInventoryItemRenderer : DisplayObject {
		
	}
}
