using com.alvoria.anno.go;
using com.alvoria.anno.gui.view;

using UnityEngine;

/// <summary>
/// The popup over a deposit the player tapped on the island map: it names the deposit's
/// resource. It sits in the map's space above the deposit and keeps its size on screen through
/// the map's back-scale.
/// </summary>
public class DepositPopup : MonoBehaviour
{
	public UILabel nameLabel;
	public ExpanderCollapser expander;
	public ScaleUpdater scaleUpdater;

	public void setScaleUpdate(IScaleUpdateGetter scaleUpdate)
	{
		if (scaleUpdater != null)
		{
			scaleUpdater.scaleUpdateGetter = scaleUpdate;
		}
	}

	public void showPopup(Deposit deposit)
	{
		if (deposit == null)
		{
			hidePopup();
			return;
		}
		transform.localPosition = new Vector3(deposit.mX, deposit.mY + Deposit.ALIGN_YPOS, transform.localPosition.z);
		var depositType = deposit.getDepositType();
		nameLabel.text = depositType != null ? LocaManager.getInstance().getText("RES", depositType.name) : string.Empty;
		expander.expand();
	}

	public void hidePopup()
	{
		expander.collapse();
	}
}
