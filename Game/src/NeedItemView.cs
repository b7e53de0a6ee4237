/*
 * Shows one residence need as a list row: an icon, a colored fill gauge for its progress, and a
 * nested list of its sub-stats shown as request rows. setup must run before update, because it
 * copies the fill color ranges from the parent residence detail view and sets the nested holder's
 * parent. update then redraws every part of the row from one StatGVO.
 */
using AOT.Views;
using AOT.Views.Util;
using UnityEngine;
using com.alvoria.anno.gui.bottomRightPanel.sections.buildingDetails.residence.model.vo;
using com.alvoria.anno.gui;
using com.alvoria.util;

public class NeedItemView : MonoBehaviour, IItemView<StatGVO>
{
    public UISpriteBase fillVisualizer;
    public IconHolder icon;
    public ResidenceRequestHolder residenceRequests;
    public ExpanderCollapser popupExpanderCollapser;
	private FillVisualizerColorRange[] mFillVisualizerColors;

    public ItemController itemController { get; set; }
    public FillVisualizerColorRange[] getFillVisualizerColors()
	{
		return mFillVisualizerColors;
	}

    public bool isPopupExpanded()
    {
        return popupExpanderCollapser.isExpanded();
    }

    public void toggleNeedDetail()
    {
        ApplicationFacade.sendNotification("TOGGLE_NEED_DETAIL", popupExpanderCollapser);
    }

	public void setup()
	{
		// Until setup runs, this array is null, and setFillAmount passes that null on.
		mFillVisualizerColors = itemController.getParent<DetailResidenceView>().fillVisualizerColors;
        residenceRequests.setParent(this);
	}

	public void update(StatGVO description)
	{
        icon.setIcon(StringUtil.camelCaseToLowerCase(description.name));
		setFillAmount(description.progress.getFillAmount());
        residenceRequests.setItems(description.subStats.getInternalList());
	}

    private void setFillAmount(double fillAmount)
    {
        // The double progress is narrowed to float, and the colors for the fill come from the
        // ranges copied in setup.
        fillVisualizer.setFillAmount((float) fillAmount, mFillVisualizerColors);
    }

    [System.Serializable]
    public class ResidenceRequestHolder : ItemHolder<ResidenceRequestItemView, StatGVO> {}
}
