using System;

using UnityEngine;

/// <summary>
/// Column tabs that sort a list: clicking a tab selects it; clicking the selected one again turns
/// the order round. onTabClicked runs after each click.
/// </summary>
public class SortTabGroup : MonoBehaviour
{
	public GameObject[] tabs = new GameObject[0];
	public GameObject[] upIndicators = new GameObject[0];
	public GameObject[] downIndicators = new GameObject[0];
	public int selectedTabId;
	public bool sortUp = true;

	public event Action onTabClicked;

	public void Start()
	{
		updateIndicators();
	}

	/// <summary>
	/// Called by a tab's button with the tab's object.
	/// </summary>
	public void onTabClick(GameObject tab)
	{
		int id = Array.IndexOf(tabs, tab);
		if (id < 0)
		{
			return;
		}
		if (id == selectedTabId)
		{
			sortUp = !sortUp;
		}
		else
		{
			selectedTabId = id;
			sortUp = true;
		}
		updateIndicators();
		if (onTabClicked != null)
		{
			onTabClicked();
		}
	}

	private void updateIndicators()
	{
		for (int i = 0; i < tabs.Length; i++)
		{
			bool selected = i == selectedTabId;
			if (i < upIndicators.Length && upIndicators[i] != null)
			{
				upIndicators[i].SetActive(selected && sortUp);
			}
			if (i < downIndicators.Length && downIndicators[i] != null)
			{
				downIndicators[i].SetActive(selected && !sortUp);
			}
		}
	}
}
