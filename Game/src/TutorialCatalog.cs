using System;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// The quests that make up the tutorial, by name; tracking counts a finished one as a tutorial
/// step.
/// </summary>
public class TutorialCatalog : ScriptableObject
{
	public string[] quests = new string[0];

	private HashSet<string> mQuests;

	public int count
	{
		get { return quests != null ? quests.Length : 0; }
	}

	public bool checkQuest(string questName)
	{
		if (mQuests == null)
		{
			mQuests = new HashSet<string>(quests ?? new string[0], StringComparer.Ordinal);
		}
		return questName != null && mQuests.Contains(questName);
	}
}
