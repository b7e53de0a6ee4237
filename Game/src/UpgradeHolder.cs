/*
 * Serializable holder that binds `UpgradeItemView` views to `UpgradeVO` data.
 */
using System;
using AOT.Views.Util;

using com.alvoria.anno.building;

[Serializable]
public class UpgradeHolder: ItemHolder<UpgradeItemView, UpgradeVO>
{

}
