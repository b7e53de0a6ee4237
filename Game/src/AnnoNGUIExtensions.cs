using System;
using System.Globalization;

using com.alvoria.anno.cost;
using com.alvoria.anno.gui.view;

using UnityEngine;

/// <summary>
/// Fills labels with the game's texts and numbers: localized texts by their section (LAB labels,
/// ITL/IDT item titles and descriptions, IMT item moods, RES/RED resource names and
/// descriptions, BUN building names, LTT tooltips, AVC avatar texts, ACT achievement texts),
/// amounts formatted by their cost type, times and dates.
/// </summary>
public static class AnnoNGUIExtensions
{
	private const string LABELS = "LAB";
	private const string ITEM_TITLES = "ITL";
	private const string ITEM_DESCRIPTIONS = "IDT";
	private const string ITEM_MOODS = "IMT";
	private const string RESOURCES = "RES";
	private const string RESOURCE_DESCRIPTIONS = "RED";
	private const string BUILDING_NAMES = "BUN";
	private const string TOOLTIPS = "LTT";
	private const string AVATAR_TEXTS = "AVC";
	private const string ACHIEVEMENT_TEXTS = "ACT";
	private const string FORMATS = "FOR";

	private static LocaManager loca
	{
		get { return LocaManager.instance; }
	}

	private static void setText(UILabel label, string section, string id, flash.Array parameters = null)
	{
		label.text = loca.getText(section, id, parameters);
	}

	#region localized texts

	public static void setLocalizedLabelText(this UILabel label, string id, flash.Array parameters = null)
	{
		setText(label, LABELS, id, parameters);
	}

	public static void setLocalizedItemText(this UILabel label, string itemName)
	{
		setText(label, ITEM_TITLES, itemName);
	}

	public static void setLocalizedItemDescriptionText(this UILabel label, string itemName)
	{
		setText(label, ITEM_DESCRIPTIONS, itemName);
	}

	public static void setLocalizedMoodText(this UILabel label, string id, flash.Array parameters = null)
	{
		setText(label, ITEM_MOODS, id, parameters);
	}

	public static void setLocalizedResourceText(this UILabel label, string resource)
	{
		setText(label, RESOURCES, resource);
	}

	public static void setLocalizedResourceDescriptionText(this UILabel label, string resource)
	{
		setText(label, RESOURCE_DESCRIPTIONS, resource);
	}

	public static void setLocalizedBuildingName(this UILabel label, string buildingName)
	{
		setText(label, BUILDING_NAMES, buildingName);
	}

	/// <summary>
	/// A building's tooltip is the tooltip text under its name.
	/// </summary>
	public static void setLocalizedBuildingToolTip(this UILabel label, string buildingName)
	{
		setText(label, TOOLTIPS, buildingName);
	}

	public static void setLocalizedBuildingType(this UILabel label, string buildingType)
	{
		setText(label, LABELS, buildingType);
	}

	public static void setLocalizedToolTip(this UILabel label, string id, flash.Array parameters = null)
	{
		setText(label, TOOLTIPS, id, parameters);
	}

	public static void setLocalizedLevelUpText(this UILabel label, string id, long level)
	{
		setText(label, LABELS, id, new flash.Array(level));
	}

	public static void setLocalizedCategoryText(this UILabel label, string category)
	{
		setText(label, LABELS, category);
	}

	public static void setLocalizedAvatarTitle(this UILabel label, string title)
	{
		setText(label, AVATAR_TEXTS, title);
	}

	public static void setLocalizedAvatarCategoryText(this UILabel label, string id, flash.Array parameters)
	{
		setText(label, AVATAR_TEXTS, id, parameters);
	}

	public static void setLocalizedAchievementText(this UILabel label, string id)
	{
		setText(label, ACHIEVEMENT_TEXTS, id);
	}

	/// <summary>
	/// A chapter's title and body are the labels id + "Title" and id + "Body".
	/// </summary>
	public static void setLocalizedChapterTitle(this UILabel label, string chapterId)
	{
		setText(label, LABELS, chapterId + "Title");
	}

	public static void setLocalizedChapterBody(this UILabel label, string chapterId)
	{
		setText(label, LABELS, chapterId + "Body");
	}

	/// <summary>
	/// An advisor's text and headline are the labels id + "Text" and id + "Title"; an id that has
	/// none of its own is a label itself.
	/// </summary>
	public static void setDynamicAdvisorText(this UILabel label, string advisorId)
	{
		setText(label, LABELS, loca.isTextAvailable(LABELS, advisorId + "Text") ? advisorId + "Text" : advisorId);
	}

	public static void setDynamicAdvisorHeadline(this UILabel label, string advisorId)
	{
		setText(label, LABELS, loca.isTextAvailable(LABELS, advisorId + "Title") ? advisorId + "Title" : advisorId);
	}

	/// <summary>
	/// The date and time of a moment given in milliseconds since 1970 (UTC), in the local time and
	/// the language's formats.
	/// </summary>
	public static void setLocalizedDate(this UILabel label, double milliseconds)
	{
		DateTime date = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(milliseconds).ToLocalTime();
		string dateFormat = loca.isTextAvailable(FORMATS, "Date") ? loca.getText(FORMATS, "Date") : "d";
		string timeFormat = loca.isTextAvailable(FORMATS, "Time") ? loca.getText(FORMATS, "Time") : "t";
		label.text = date.ToString(dateFormat) + " " + date.ToString(timeFormat);
	}

	#endregion

	#region numbers

	/// <summary>
	/// An amount as shown for its cost type (0 experience, 1 coins, 2 goods, 3 rubies).
	/// </summary>
	public static void setCostText(this UILabel label, double amount, int costType)
	{
		label.text = loca.formatAndScaleAbbreviatedNumber(amount, costType);
	}

	public static void setCoinsText(this UILabel label, double coins)
	{
		setCostText(label, coins, CostType.COINS.ordinal);
	}

	public static void setGoodsText(this UILabel label, double goods)
	{
		setCostText(label, goods, CostType.GOODS.ordinal);
	}

	/// <summary>
	/// Ships are counted as they are.
	/// </summary>
	public static void setShipsText(this UILabel label, double ships)
	{
		label.text = loca.formatNumber(ships);
	}

	public static void setIntegerText(this UILabel label, double value)
	{
		label.text = loca.formatNumber(value);
	}

	public static void setNumberText(this UILabel label, double value)
	{
		label.text = loca.formatNumber(value);
	}

	public static void setDoubleText(this UILabel label, double value)
	{
		label.text = value.ToString("0.##", CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Positive numbers get a plus in front, negative ones keep their minus, zero stays bare.
	/// </summary>
	public static void setNumberTextWithPlusAndMinusSign(this UILabel label, double value)
	{
		string number = loca.formatNumber(Math.Abs(value));
		label.text = value > 0 ? "+" + number : value < 0 ? "-" + number : number;
	}

	#endregion

	#region times

	/// <summary>
	/// A duration in milliseconds, as the language writes it.
	/// </summary>
	public static void setLocalizedTimeText(this UILabel label, double milliseconds)
	{
		label.text = loca.formatDuration(milliseconds);
	}

	/// <summary>
	/// A duration in seconds, in the clock form.
	/// </summary>
	public static void setTimeText(this UILabel label, float seconds)
	{
		label.text = loca.formatDuration(seconds * 1000.0, 1);
	}

	/// <summary>
	/// A duration in seconds in its largest whole unit only: "3d", "5h", "12m", "40s".
	/// </summary>
	public static string getSingleTimeText(this float seconds)
	{
		var time = TimeSpan.FromSeconds(Math.Max(0f, seconds));
		if (time.TotalDays >= 1)
		{
			return (int)time.TotalDays + "d";
		}
		if (time.TotalHours >= 1)
		{
			return (int)time.TotalHours + "h";
		}
		if (time.TotalMinutes >= 1)
		{
			return (int)time.TotalMinutes + "m";
		}
		return (int)time.TotalSeconds + "s";
	}

	#endregion

	/// <summary>
	/// Shows how full something is: the sprite's fill and the colour of the first range the fill
	/// is within.
	/// </summary>
	public static void setFillAmount(this UISpriteBase sprite, float fillAmount, FillVisualizerColorRange[] colorRanges)
	{
		sprite.fillAmount = Mathf.Clamp01(fillAmount);
		if (colorRanges == null)
		{
			return;
		}
		foreach (var range in colorRanges)
		{
			if (range != null && sprite.fillAmount <= range.upToFillRatio)
			{
				sprite.color = range.color;
				return;
			}
		}
	}
}
