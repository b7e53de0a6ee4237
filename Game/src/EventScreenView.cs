/*
 * Shows a timed event popup. update compares the current UTC time with the event entry's start and
 * end dates to pick the announcement, running or end block. It fills the title and body in the
 * current language, puts the remaining time into the body, and starts a coroutine that downloads
 * the background image. show clears the close flag before refreshing and expanding;
 * closeEventScreen sets the flag and asks for hiding, after which showOrHideDone asks the mediator
 * to show. destroyView destroys a background texture only if this view downloaded it, then
 * destroys the game object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AOT;
using AOT.Gui;
using AOT.Mediators;
using com.alvoria.anno.gui.view;
using RalroTix;
using UnityEngine;

public class EventScreenView : UiViewBehaviour
{
	/// <summary>
	/// Looked up by name through PureMVCBehaviour each time it is read; it is not cached.
	/// </summary>
	private static EventScreenMediator eventScreenMediator
	{
		get
		{
			return (EventScreenMediator)PureMVCBehaviour.retrieveMediator("EventScreenMediator");
		}
	}

	public ExpanderCollapser expanderCollapser;
	public UITexture backgroundTexture;
	public UILabel titleLabel;
	public UILabel textLabel;
	public EventConfigEntry eventConfigEntry;
	/// <summary>
	/// Set by closeEventScreen and cleared by show, so showOrHideDone acts only after a transition
	/// that started with a close request.
	/// </summary>
	private bool mCloseRequested;
	/// <summary>
	/// Holds the last texture created by downloadPicture, so destroyView destroys only that texture
	/// and never one assigned in the editor.
	/// </summary>
	private Texture2D mDownloadedTexture;

	public override void show()
	{
		mCloseRequested = false;
		update();
		expanderCollapser.expand();
	}

	public override void hide()
	{
		expanderCollapser.collapse();
	}

	private IEnumerator downloadPicture(string imagePath)
	{
		Texture2D picture = null;
		using(WWW www = new WWW(imagePath)) 
		{
			yield return www;
			// A failed download leaves picture null, so the default background stays. The 150x150
			// size is only a starting size; LoadImageIntoTexture resizes the texture to the image.
			if (string.IsNullOrEmpty(www.error))
			{
				picture = new Texture2D(150, 150, TextureFormat.RGB24, false);
				www.LoadImageIntoTexture(picture);
			}
		}
		
		if(picture != null)
		{
			backgroundTexture.mainTexture = picture;
			mDownloadedTexture = picture;
		}
	}
	
	public void update()
	{
		if(eventConfigEntry != null)
		{
			DateTime now = DateTime.UtcNow;
			LocaManager locaManager = LocaManager.instance;
			string currentLanguage = locaManager.currentLanguage;
			
			EventData eventData = null;
			// Choosing the block: before the start date gives announcement, from the start up to
			// the end gives running, and at or after the end gives end. A time exactly equal to
			// the start date already counts as running.
			if(now < eventConfigEntry.getStartDate())
			{
				eventData = eventConfigEntry.announcement;
			}
			else if(now < eventConfigEntry.getEndDate())
			{
				eventData = eventConfigEntry.running;
			}
			else
			{
				eventData = eventConfigEntry.end;
			}
			
			if(eventData != null)
			{
				if(titleLabel != null)
				{
					string title = eventData.getTitleForLanguage(currentLanguage);
					titleLabel.text = title;
				}

				if(textLabel != null)
				{
					string text = eventData.getTextForLanguage(currentLanguage);
					// The time is measured to the end date even during the announcement. For
					// example, 90.2 seconds left rounds up to 91. After the end the difference is
					// negative.
					TimeSpan difference = eventConfigEntry.getEndDate() - now;
					double totalSeconds = difference.TotalSeconds;
					float remainingTimeInSec = (float)Math.Ceiling(totalSeconds);
					string remainingTimeText = remainingTimeInSec.getSingleTimeText();
                	text = locaManager.replaceVariables(text, new flash.Array { remainingTimeText });
					textLabel.text = text;
				}
	
				if(backgroundTexture != null)
				{
					string imageUrl = eventData.imageURL;
	                if(imageUrl.hasChars())
	                {
						// Each update with an image URL starts another download, and whichever
						// download finishes last sets both the displayed texture and
						// mDownloadedTexture.
						E.startCoroutine(downloadPicture(imageUrl));	                	
	                }
				}
			}
		}
	}

	public void closeEventScreen()
	{
		mCloseRequested = true;
		viewDescription.requestHide();
	}

	public void showOrHideDone()
	{
		if (mCloseRequested)
		{
			eventScreenMediator.requestShow();
		}
	}

	public void destroyView()
	{
		if (backgroundTexture != null)
		{
			Texture displayedTexture = backgroundTexture.mainTexture;
			backgroundTexture.mainTexture = null;
			// The texture is detached first. The true argument lets DestroyImmediate destroy it
			// even when it counts as an asset.
			if (displayedTexture != null && displayedTexture == mDownloadedTexture)
			{
				DestroyImmediate(displayedTexture, true);
			}
		}

		if (gameObject != null)
		{
			Destroy(gameObject);
		}
	}
}
