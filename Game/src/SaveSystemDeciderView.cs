/*
 * Shows a cloud and a device save slot side by side and reports which one the player picks. show
 * opens the expander after one second and starts avatar downloads; when both avatar URLs match,
 * one download feeds both panels. setup fills each panel's labels and resets its avatar to the
 * default, so it must run before the downloads finish or it would wipe a loaded picture. hide
 * collapses the view and sets a flag, and showOrHideDone then frees the downloaded textures. Each
 * click handler raises savegameSelected with its slot, then asks to hide the view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AOT.Gui;
using AOT.SaveSystem;
using static AOT.SaveSystem.SaveSystemProxy;
using com.alvoria.anno.gui.view;
using RalroTix;
using UnityEngine;

/// <summary>
/// View class for the savegame decider view.
/// </summary>
public class SaveSystemDeciderView : UiViewBehaviour
{
	/// <summary>
	/// View elements
	/// </summary>
	public ExpanderCollapser expander;

	public Action<SaveSlot> savegameSelected;

	/// <summary>
	/// iCloud description
	/// </summary>
	public SavegameDeciderDescription iCloudDescription;

	/// <summary>
	/// Device description
	/// </summary>
	public SavegameDeciderDescription deviceDescription;

	public SavegameDescripton icloud;
	public SavegameDescripton device;
	/// <summary>
	/// Set by hide and cleared by show, so showOrHideDone can tell a finished hide from a finished
	/// show.
	/// </summary>
	private bool mHideRequested;

	/// <summary>
	/// Shows the popup.
	/// </summary>
	public override void show()
	{
		mHideRequested = false;
		Invoke("delayedExpand", 1f);
		// Matching URLs give one texture shared by both panels, which releaseAvatarPicture must
		// destroy only once.
		if (icloud != null && device != null && icloud.avatarUrl == device.avatarUrl)
		{
			loadPicture(icloud.avatarUrl, iCloudDescription, deviceDescription);
		}
		else
		{
			if (icloud != null)
			{
				loadPicture(icloud.avatarUrl, iCloudDescription, null);
			}
			if (device != null)
			{
				loadPicture(device.avatarUrl, deviceDescription, null);
			}
		}
	}

	private void loadPicture( string imagePath, SavegameDeciderDescription savegameDeciderDescription1, SavegameDeciderDescription savegameDeciderDescription2)
	{
		if (imagePath.hasChars()) {
			E.startCoroutine(downloadPicture(imagePath, savegameDeciderDescription1, savegameDeciderDescription2));
		}
	}

	private IEnumerator downloadPicture(string imagePath, SavegameDeciderDescription savegameDeciderDescription1, SavegameDeciderDescription savegameDeciderDescription2)
	{
		Texture2D picture = null;
		using (var www = new WWW(imagePath))
		{
			yield return www;
			// A failed download leaves picture null, so the default avatar stays; the size set here
			// is replaced by whatever image is loaded.
			if (string.IsNullOrEmpty(www.error))
			{
				picture = new Texture2D(150, 150, TextureFormat.RGB24, false);
				www.LoadImageIntoTexture(picture);
			}
		}
		if (picture != null)
		{
			// Either panel may be absent: the shared case passes two panels, the separate case
			// passes one.
			if (savegameDeciderDescription1 != null)
			{
				savegameDeciderDescription1.setAvatarPicture(picture);
			}
			if (savegameDeciderDescription2 != null)
			{
				savegameDeciderDescription2.setAvatarPicture(picture);
			}
		}
	}

	public void delayedExpand()
	{
		expander.expand();
	}

	/// <summary>
	/// A null description leaves that panel's labels unchanged.
	/// </summary>
	public void setup() {
		iCloudDescription.setLabels( icloud );
		deviceDescription.setLabels( device );
	}

	/// <summary>
	/// Hides the popup.
	/// </summary>
	public override void hide()
	{
		expander.collapse();
		mHideRequested = true;
	}

	/// <summary>
	/// Textures are freed only after a hide; after a show the flag is false and the pictures stay.
	/// </summary>
	public void showOrHideDone() {
		if (mHideRequested) {
			releaseAvatarPicture();
		}
	}

	private void releaseAvatarPicture() {
		Texture2D loadPicture = iCloudDescription.releaseAvatarPicture();
		Texture2D devicePicture = deviceDescription.releaseAvatarPicture();
		if (loadPicture != null) {
			DestroyImmediate( loadPicture, true );
		}
		// The reference check skips a second destroy when both panels held the same shared
		// texture.
		if (devicePicture != null && !ReferenceEquals(loadPicture,devicePicture)) {
			DestroyImmediate( devicePicture, true );
		}
	}

	public void onIcloudClicked()
	{
		if( savegameSelected != null ) {
			savegameSelected(SaveSlot.CLOUD);
		}
		// The hide is requested even when no listener is attached.
		viewDescription.requestHide(null);
	}

	public void onLocalSavegameClicked()
	{
		if( savegameSelected != null ) {
			savegameSelected( SaveSlot.DEVICE );
		}
		viewDescription.requestHide(null);
	}

	[Serializable]
	public class SavegameDeciderDescription
	{
		public UILabel payerLevelLabel;
		public UILabel lastPlayedDate;
		public UILabel populationCount;
		public UILabel moneyCount;

		public UITexture avatarImageTexture;
		public UITexture defaultAvatarImageTexture;

		private Texture2D mPicture;

		public void setLabels( SavegameDescripton description ) {
			if (description == null)
			{
				return;
			}
			var loca = LocaManager.instance;
			const string dateFormatKey = "Date";
			const string hhmmFormatKey = "Time";
			var dateFormat = loca.getText("FOR", dateFormatKey);
			var timeFormat = loca.getText("FOR", hhmmFormatKey);
			// Both date and time formats come from the localisation text table, so their layout
			// follows the active language.
			lastPlayedDate.text = description.date.ToString(dateFormat) + " " + description.date.ToString(timeFormat);
			payerLevelLabel.text = description.playerLevel + "";
			populationCount.text = description.people + "";
			moneyCount.text = description.coins + "";
			// Every relabel drops back to the default avatar until a download supplies a picture.
			setAvatarPicture(null);
		}

		/// <summary>
		/// A null picture hides the avatar texture and shows the default avatar image instead.
		/// </summary>
		public void setAvatarPicture(Texture2D picture) {
			mPicture = picture;
			bool hasPicture = (mPicture != null);
			avatarImageTexture.mainTexture = mPicture;
			if (avatarImageTexture.mainTexture != null)
			{
				// Clamp wrap mode stops the downloaded image from tiling at its edges.
				avatarImageTexture.mainTexture.wrapMode = TextureWrapMode.Clamp;
			}
			avatarImageTexture.gameObject.SetActive(hasPicture);
			defaultAvatarImageTexture.gameObject.SetActive(!hasPicture);
		}

		/// <summary>
		/// Hands the texture to the caller, who becomes responsible for destroying it; the panel
		/// falls back to the default avatar.
		/// </summary>
		public Texture2D releaseAvatarPicture() {
			var texture = mPicture;
			mPicture = null;
			avatarImageTexture.mainTexture = mPicture;
			bool hasPicture = false;
			avatarImageTexture.gameObject.SetActive(hasPicture);
			defaultAvatarImageTexture.gameObject.SetActive(!hasPicture);
			return texture;
		}
	}
}
