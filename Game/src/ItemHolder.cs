/*
 * Binds the generic ItemHolder to the view and data types used by the reward, demand and building
 * lists.
 */
using AOT.Views.Util;
using com.alvoria.anno.component;


[System.Serializable]
public class RewardItemHolder : ItemHolder<QuestRewardItemView, ComponentVO>
{
}

[System.Serializable]
public class DemandItemHolder : ItemHolder<QuestRewardItemView, object>
{
}


[System.Serializable]
public class BuildingItemHolder : ItemHolder<CityLevelUpItemView, CityLevelUpItem>
{
}
