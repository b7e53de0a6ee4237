/*
 * Shows a chapter screen for a running quest. It checks the quest definition name, takes the
 * chapter number from it, fills the localized title and body, shows the matching ornament and
 * loads the chapter texture asynchronously. Without a quest it shows fixed cheat content instead.
 * Hiding collapses the expander, and the texture is released once the hide reports done; accepting
 * hides the view and sends an accept-reward response for the quest.
 */
using System;
using AOT.Gui;
using AOT.Mediators;
using AOT.Render;
using com.alvoria.anno.building;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.quest;
using RalroTix;
using RalroTix.Gui;
using UnityEngine;

public class ChapterScreenView : UiViewBehaviour
{
	private const string CHAPTER = "Chapter";

	private const string QUEST = "Quest";

	public ExpanderCollapser expanderCollapser;

	public UILabel title;

	public UILabel body;

	public UITexture chapterTexture;

	public GameObject[] chapterOrnaments;

	public RunningQuestVO currentQuest;

	private string textureName;

	private bool mHideRequested;

	private static QuestSystemProxy questSystemProxy
	{
		get
		{
			return (QuestSystemProxy)PureMVCBehaviour.retrieveProxy("QuestSystemProxy");
		}
	}

	public override void show()
	{
		mHideRequested = false;
		if (currentQuest == null)
		{
			showCheat();
		}
		else
		{
			showChapter();
		}
	}

	private void showChapter()
	{
		if (currentQuest.definition == null)
		{
			logShowError("Received quest with empty definition!");
			return;
		}
		if (currentQuest.definition.name.isNullOrEmpty())
		{
			logShowError("Received quest with empty definition name!");
			return;
		}
		// The name must start with "Chapter" and contain "Quest" at least one character later; the
		// text between them is parsed as the chapter number. Example: "Chapter3Quest1" has "Quest"
		// at 8, so Substring(7, 1) is "3" and chapter 3 is shown. Any failed check returns without
		// showing anything.
		if (currentQuest.definition.name.IndexOf("Chapter", StringComparison.Ordinal) != 0)
		{
			logShowError(string.Format("Received quest where definition name <{0}> does not start with <{1}>", currentQuest.definition.name, "Chapter"));
			return;
		}
		int questIndex = currentQuest.definition.name.IndexOf("Quest", StringComparison.Ordinal);
		// "ChapterQuest" puts "Quest" at 7 and fails here because there is no room for a number; a
		// missing "Quest" gives -1 and fails too.
		if (questIndex <= "Chapter".Length)
		{
			logShowError(string.Format("Quest definition name <{0}> does not contain <{1}>", currentQuest.definition.name, "Quest"));
			return;
		}
		int result;
		if (!int.TryParse(currentQuest.definition.name.Substring("Chapter".Length, questIndex - "Chapter".Length), out result))
		{
			logShowError(string.Format("Quest definition name <{0}> does not contain chapter number!", currentQuest.definition.name));
			return;
		}
		show(currentQuest.definition.screenName, result);
	}

	private static void logShowError(string error)
	{
	}

	public override void hide()
	{
		mHideRequested = true;
		expanderCollapser.collapse();
	}

	public void show(string screenName, int chapterNumber)
	{
		string infoId = string.Format("Chapter{0}", chapterNumber);
		title.setLocalizedChapterTitle(infoId);
		body.setLocalizedChapterBody(infoId);
		// Ornaments are one per chapter in order: chapter 3 activates index 2 and deactivates the
		// rest, and null slots are skipped.
		for (int i = 0; i < chapterOrnaments.Length; i++)
		{
			GameObject gameObject = chapterOrnaments[i];
			if (gameObject != null)
			{
				gameObject.SetActive(i + 1 == chapterNumber);
			}
		}
		showChapterTexture(screenName);
		expanderCollapser.expand();
	}

	/// <summary>
	/// Called when the expander finishes; the texture is released only after a hide, not after a
	/// show.
	/// </summary>
	public void showOrHideDone()
	{
		if (mHideRequested)
		{
			releaseChapterTexture();
		}
	}

	public void showCheat()
	{
		// The cheat builds a quest with entity number 10, so acceptQuest still sends a response.
		currentQuest = new RunningQuestVO();
		currentQuest.entityNr = 10;
		title.text = "Chapter up cheat!";
		body.text = "This is a chapter up cheat! This is a chapter up cheat! This is a chapter up cheat!";
		string texturePath = "chapterscreen_01";
		showChapterTexture(texturePath);
		expanderCollapser.expand();
	}
	

	public void acceptQuest()
	{
		viewDescription.requestHide();
		
		if(currentQuest != null)
		   questSystemProxy.response(QuestResponseType.ACCEPT_REWARD, currentQuest.entityNr);
	}

	private void showChapterTexture(string screenName)
	{
		// The name is recorded before the asynchronous load so releaseChapterTexture can release
		// it. A failed load is ignored and leaves the current texture in place.
		textureName = screenName;
		ResourceBehaviour.resourceDatabase.getAsset<Texture>(screenName, delegate(Texture texture)
		{
			chapterTexture.mainTexture = texture;
		}, delegate(string text)
		{
		}, false);
	}

	public void releaseChapterTexture()
	{
		// A release only happens when a texture was actually assigned.
		if (chapterTexture.mainTexture != null)
		{
			chapterTexture.mainTexture = null;
			if (textureName != null)
			{
				ResourceBehaviour.resourceDatabase.releaseObject(textureName);
			}
		}
	}
}
