/*
 * Serializable ItemHolder binding CityLevelItemView views to CityLevelItem data.
 */
using AOT.Views.Util;
using UnityEngine;

[System.Serializable]
public class CityLevelItemHolder : ItemHolder<CityLevelItemView, CityLevelItem> {

}
