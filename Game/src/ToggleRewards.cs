/*
 * Extension for reward rows that hides every popup except the clicked item's, then opens or closes
 * the clicked item's popup depending on whether its expander is expanded.
 */
using System.Collections.Generic;

public static class ToggleRewards {
    public static void toggleItem(this IEnumerable<QuestRewardItemView> questRewardItemViews, QuestRewardItemView item) {
        foreach (QuestRewardItemView rewardItem in questRewardItemViews) {
            if (rewardItem != item) {
                rewardItem.hidePopup();
                continue;
            }

            if (rewardItem.expander.isExpanded()) {
                rewardItem.hidePopup();
            } else {
                rewardItem.showPopup();
            }
        }
    }
}
