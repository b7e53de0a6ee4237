/*
 * Turns requests to show floating text, costs or goods at a map grid position into
 * FloatingCostsElementItem objects and hands them on as notifications through ApplicationFacade.
 * Each builder fills in the grid position, a list of CostEntryVO values and a colour, then sends
 * "ADD_FLOATING_ICONS" or "ADD_FLOATING_COSTS" for the listener to draw. showFlyout also filters,
 * so only goods changes on the zone and island currently in view are shown.
 */
namespace com.alvoria.anno.map
{
	using com.alvoria.anno.gui;

	using flash.display;

	using ApplicationFacade = com.alvoria.anno.gui.ApplicationFacade;
	using com.alvoria.anno.cost;
	using com.alvoria.anno.notification;
	using com.alvoria.anno.good;

	public class FloatingElementManager : flash.Object
	{
		public FloatingElementManager(GeneralInterface _generalInterface) : base()
		{
		}

		public virtual void addTextToGridPos(int _gridPos, string _text, FloatingElementItem.FloatingElementColorTransforms _textColor, int _fontSize)
		{
		}

		/// <summary>
		/// Wraps the text in a single FREE-type CostEntryVO with amount 1, so it can go through the
		/// same cost-list notification as goods.
		/// </summary>
		public void addTextAndIconToGridPos(int _gridPos, string _text, FloatingElementItem.FloatingElementColorTransforms _textColor, int _fontSize, Bitmap _icon, bool removeExistingElement = false)
		{
			FloatingCostsElementItem itemVO = new FloatingCostsElementItem();
			itemVO.gridPos = _gridPos;
			flash.Vector<CostEntryVO> costList = new flash.Vector<CostEntryVO>();
			CostEntryVO costEntry = new CostEntryVO();
			costEntry.amount = 1;
			costEntry.freeText = _text;
			costEntry.type = CostType.FREE;
			costEntry.freeIconName = _icon.bitmapName;
			costEntry.freeIconName = "peasant_round_background";
			costList.push(costEntry);
			itemVO.costList = costList.getInternalList();
			itemVO.color = _textColor;
			ApplicationFacade.sendNotification("ADD_FLOATING_ICONS", itemVO, null);
		}

		public virtual void addCostEntryVOListToGridPos(int _gridPos, flash.Vector<CostEntryVO> _costList, FloatingElementItem.FloatingElementColorTransforms _textColor)
		{
			FloatingCostsElementItem itemVO = new FloatingCostsElementItem();
			itemVO.gridPos = _gridPos;
			itemVO.costList = _costList.getInternalList();
			itemVO.color = _textColor;
			ApplicationFacade.sendNotification("ADD_FLOATING_COSTS", itemVO, null);
		}

		public virtual void addResourceListToGridPos(int _gridPos, flash.Vector<GoodVO> _goodList, FloatingElementItem.FloatingElementColorTransforms _textColor)
		{
		}

		public void showFlyout(GoodsFlyUpNotificationVO _flyUp)
		{
			if (_flyUp.playerId != @global.ui.mVisibleZoneId)
			{
				return;
			}

			if (_flyUp.islandId != @global.ui.mVisibleIslandId)
			{
				return;
			}

			// Null or empty goods leave nothing to show, so no notification is sent.
			if (_flyUp.goods == null || _flyUp.goods.getList().length == 0)
			{
				return;
			}

			FloatingCostsElementItem itemVO = new FloatingCostsElementItem();
			itemVO.gridPos = _flyUp.gridId;
			flash.Vector<CostEntryVO> costList = _flyUp.goods.getList();
			itemVO.costList = costList.getInternalList();
			// Green when goodsAdded is true, red otherwise.
			itemVO.color = _flyUp.goodsAdded ? FloatingElementItem.mGreen : FloatingElementItem.mRed;
			ApplicationFacade.sendNotification("ADD_FLOATING_ICONS", itemVO, null);
		}
	}
}
