/*
 * Unity list row that shows a ship info entry's icon and text and, when clicked, sends a
 * SHIP_INFO_POPUP notification with itself as the payload.
 */
using UnityEngine;
using AOT.Views.Util;
using AOT.Views;

using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;

public class ShipListInfoItemView: MonoBehaviour, IItemView<ShipListInfoItemDescription> {
	public IconHolder icon;
	public UILabel infoLabel;
	public ClippedMeshBase iconClippedMesh;

	public ItemController itemController {
		get;
		set;
	}
	
	public void setup() {}
	
	public void update(ShipListInfoItemDescription description) {
		// When the description has no icon, the old icon stays and the clipped mesh is not
		// refreshed; the text is always replaced.
		if (description.icon != null) { 
			icon.setIcon(description.icon);
			if (iconClippedMesh != null) {
				iconClippedMesh.refreshState();
			}
		}
		infoLabel.text = description.text;
	}
	
	public void onClick() {
		ApplicationFacade.sendNotification("SHIP_INFO_POPUP", this);
	}
}
