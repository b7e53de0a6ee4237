/*
 * Feeds the resource gauge bar from goods, building-planning and achievement notifications. Goods
 * updates pass the container and its maxAmount to the view, and a determined building cost is
 * handed over as it arrives. When the building or drag handle disappears, the pending costs are
 * confirmed or cancelled depending on why it vanished. Certain achievements switch on the quick
 * view for a specific good.
 */
using System.Collections.Generic;
using AOT.Gui;
using com.alvoria.anno.achievement;
using com.alvoria.anno.component;
using com.alvoria.anno.cost;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.good;
using PureMVC.Interfaces;
using Achievement = AOT.Analysis.Achievement;

namespace AOT.Mediators {
    public class ResourceGaugesMediator : UiMediator {
        public const string NAME = "ResourceGaugesMediator";

        public ResourceGaugesMediator() : base(NAME,
            new List<string> {
                GoodsNotification.GOODS_INIT,
                GoodsNotification.GOODS_CHANGE,
                PlanningViewNotifications.RESOURCES_ALL_AVAILABLE,
                PlanningViewNotifications.BUILDING_COST_DETERMINED,
                PlanningViewNotifications.BUILDING_HANDLE_DISAPPEARED,
                PlanningViewNotifications.DRAG_HANDLE_DISAPPEARED,
                AchievementNotes.ACHIEVEMENT_GAINED
            }) {
        }

        private ResourceGaugesView view => (ResourceGaugesView)viewComponent;

        // notification handler for this mediator
        public override void handleNotification(INotification n) {
            base.handleNotification(n);
            switch (n.name) {
                case GoodsNotification.GOODS_INIT:
                case GoodsNotification.GOODS_CHANGE:
                    // Initial goods and later changes take the same path.
                    onGoodsChanged((GoodsContainerVO)n.body);
                    break;
                case PlanningViewNotifications.BUILDING_COST_DETERMINED:
                    view.onBuildingCostsDetermined((CostContainerVO)n.body);
                    break;
                case PlanningViewNotifications.BUILDING_HANDLE_DISAPPEARED:
                case PlanningViewNotifications.DRAG_HANDLE_DISAPPEARED:
                    // The body must be a boxed byte: it is unboxed as byte and then cast to the
                    // enum, and a boxed value of any other type would throw InvalidCastException.
                    onBuildingHandleDisappeared((DragHandleView.DisappearanceReason)(byte)n.body);
                    break;
                case AchievementNotes.ACHIEVEMENT_GAINED:
                    onAchievementGained(n.body as IAnnoAchievement);
                    break;
            }
        }

        private void onAchievementGained(IAnnoAchievement achievement) {
            //  if achievement is about wood we ensure that the wood quick view gets enabled
            if (achievement.name == Achievement.RESOURCE_BAR_WOOD_ENABLED) {
                // Each matching achievement name enables the quick view of one good with an amount
                // of 0.0; the checks are independent, so the name is compared against all four.
                view.updateQuickView(GoodType.Good25, 0.0d, true);
            }

            if (achievement.name == Achievement.RESOURCE_BAR_STONE_ENABLED) {
                view.updateQuickView(GoodType.Good20, 0.0d, true);
            }

            if (achievement.name == Achievement.RESOURCE_BAR_TOOLS_ENABLED) {
                view.updateQuickView(GoodType.Good21, 0.0d, true);
            }

            if (achievement.name == Achievement.RESOURCE_BAR_GLASS_ENABLED) {
                view.updateQuickView(GoodType.Good1, 0.0d, true);
            }
        }

        private void onGoodsChanged(GoodsContainerVO goods) {
            view.onGoodsChanged(goods, goods.maxAmount);
        }

        private void onBuildingHandleDisappeared(DragHandleView.DisappearanceReason reason) {
            // Only ACCEPTED and CANCELLED reach the view; any other reason is ignored.
            switch (reason) {
                case DragHandleView.DisappearanceReason.ACCEPTED:
                    view.onCostsConfirmed();
                    break;
                case DragHandleView.DisappearanceReason.CANCELLED:
                    view.onCostsCancelled();
                    break;
            }
        }
    }
}
