/*
 * Runs the loading screen. It shows welcome and login buttons, a tilt-driven parallax background,
 * and a loading bar fed by two progressions, one for the asset bundle download and one for zone
 * initialisation. show creates both progressions and subscribes to the download and init events,
 * and hide disposes them and unsubscribes. Update eases the bar toward the larger active progress
 * and moves the layers each frame. Tip texts in the current language are shuffled once in Awake
 * and cycled whenever the loading text changes.
 */
using AOT;
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using AOT.Gui;
using GooglePlayGames;
using com.alvoria.anno;
using com.alvoria.util;
using RalroTix.Achievements;
using RalroTix.Util;
using RalroTix;
using AOT.SaveSystem;
using RalroTix.Gui;
using com.alvoria.anno.gui;
using AOT.Commands;
using com.alvoria.anno.gui.view.game;
using RalroTix.Device;
using RalroTix.Localization;
using RalroTix.Resources;
using AOT.Mediators;

/// <summary>
/// Moves a layer horizontally around its starting x. awake must run before update, because update
/// uses the bounds that awake stores.
/// </summary>
[Serializable]
public class ParallaxLayer
{
	public GameObject layer;
	public float amplitudeInPixel;
	
	private float mOrigPositionX;
	private float mMinPositionX;
	private float mMaxPositionX;

	public void awake()
	{
		mOrigPositionX = layer.transform.localPosition.x;		
		mMinPositionX = mOrigPositionX - Math.Abs(amplitudeInPixel);
		mMaxPositionX = mOrigPositionX + Math.Abs(amplitudeInPixel);
	}

	/// <summary>
	/// The layer moves only while the new x is strictly inside the bounds, otherwise it stays where
	/// it was. For example, with an original x of 100 and an amplitude of 20, v = 0.5 gives 110,
	/// but v = 1 gives 120, which is not below the maximum of 120.
	/// </summary>
	public void update(float v)
	{
		var newPos = mOrigPositionX + v * amplitudeInPixel;
		if (newPos < mMaxPositionX && newPos > mMinPositionX)
		{
			var origPos = layer.transform.localPosition;
			origPos.x = newPos;
			layer.transform.localPosition = origPos;
		}
	}
}


public class LoadingView : UiViewBehaviour
{
	public GameObject buttonsWelcome;

	public ParallaxLayer[] layerCollection;
	public UISpriteBase loadingBarProgess;
	
	public UILabel loadingText;

	public GameObject buttonLoadCloud;

	public GameObject googlePlayButton;
	public UILabel googlePlayStatus;
	
	public UILabel progressionText;
	
	public UILabel bundleVersion;

	/// <summary>
	/// One-shot flag that lets showLoadingBar run while the welcome buttons are visible.
	/// showLoadingBar clears it again.
	/// </summary>
	public static bool allowLoadingBar;

	/// <summary>
	/// Tip texts per language code, chosen by selectProgressionTexts.
	/// </summary>
	public string[] da;
	public string[] de;
	public string[] en;
	public string[] fr;
	public string[] hu;
	public string[] pl;
	public string[] es;
	public string[] ru;

	private GameObject mLoadingBar;

	private DownloadProgression mDownloadProgression;
	private DownloadProgression mLoadingProgression;

	private int mDownloadUpdateCount;
	
	private float mAccelerometerVal;

	private string[] mProgressionTexts;
	private int mProgressionIndex;

	private bool mCloudIsAvailable;

	private SaveSystemProxy mSaveSystemProxy;

	private SaveSystemProxy saveSystemProxy
	{
		get
		{
			if (mSaveSystemProxy == null)
			{
				mSaveSystemProxy = PureMVCBehaviour.retrieveProxy("SaveSystemProxy") as SaveSystemProxy;
			}
			return mSaveSystemProxy;
		}
	}

	private PlayGamesPlatform googlePlayGames => PlayGamesPlatform.Instance;

	public override void Awake()
	{
		base.Awake();
		
		// Cleared so the saveSystemProxy property looks the proxy up again.
		mSaveSystemProxy = null;
		
		loadingRoot.SetActive(false);

		// The bar object is the parent of the fill sprite, so showing or hiding it covers the
		// whole bar.
		mLoadingBar = loadingBarProgess.transform.parent.gameObject;
		
		mProgressionTexts = shuffle(selectProgressionTexts().toArray());

		if (bundleVersion != null)
		{
			bundleVersion.text = PropertyBinding.getNativeConfigValue("versionName");
		}

		hideWelcomeButtons();

		awakeParallaxLayers();
		
		resetCloudStatus();
	}

	/// <summary>
	/// The current language is lowercased before matching. Any language not listed falls back to
	/// the en texts.
	/// </summary>
	private string[] selectProgressionTexts()
	{
		var platformSpecificLanguage = selectPlatformSpecificLanguage().ToLowerInvariant();
		switch (platformSpecificLanguage)
		{
			case "da":
				return da;
			case "de":
				return de;
			case "fr":
				return fr;
			case "hu":
				return hu;
			case "pl":
				return pl;
			case "es":
				return es;
			case "ru":
				return ru;
			default:
				return en;
		}
	}
	
	private static string selectPlatformSpecificLanguage()
	{
		return LocalizationBinding.getCurrentLanguage();
	}

	/// <summary>
	/// Shuffles the given array in place by swapping each position from the end with a random
	/// earlier or equal position, then returns the same array.
	/// </summary>
	private static string[] shuffle(string[] array)
	{
		var rand = new System.Random();
		
		int n = array.Length; 
		while (n > 1) 
		{  
			int k = rand.Next(n);  
			n--;  
			string temp = array[n];  
			array[n] = array[k];  
			array[k] = temp;  
		}
		
		return array;
	}

	private void awakeParallaxLayers()
	{
		foreach (var parallaxLayer in layerCollection)
		{
			parallaxLayer.awake();
		}
	}

	public void Update()
	{
		// The progressions exist once show has run; the bar is not updated before.
		if (mLoadingProgression != null && mLoadingBar.activeInHierarchy)
		{
			var progress = getProgress();
			// Progress of 0 or at least 0.95 is applied directly. Between those, the fill only
			// grows, by 3% of the remaining gap each frame. For example, a fill of 0.2 with
			// progress 0.6 becomes 0.212.
			if (progress == 0 || progress >= 0.95f)
			{
				fillAmount = progress;
			}
			else
			{
				if (fillAmount < progress)
				{
					fillAmount += (progress - fillAmount) * 0.03f;
				}
			}
		}
		
		
		if (loadingRoot.activeInHierarchy)
		{
			updateAccelerometer();
			
			foreach (var parallaxLayer in layerCollection)
			{
				parallaxLayer.update(mAccelerometerVal);
			}
			
			if (buttonsWelcome.activeInHierarchy)
			{
				checkCloudStatus();
			}
		}
	}

	/// <summary>
	/// Low-pass filter on the x tilt. Each frame keeps 90% of the old value and adds 0.2 times the
	/// new reading, so a steady tilt of 0.5 settles at 1.0.
	/// </summary>
	private void updateAccelerometer()
	{
		var newValue = Input.acceleration.x;
		const float FILTER_DAMPING_FACTOR = 0.9F;
		const float SENSITIVITY_MULTIPLIER = 2f;
		mAccelerometerVal = FILTER_DAMPING_FACTOR * mAccelerometerVal + 
		                    (1F - FILTER_DAMPING_FACTOR) * newValue * SENSITIVITY_MULTIPLIER;
	}

	private float fillAmount
	{
		get { return loadingBarProgess.fillAmount; }
		set { loadingBarProgess.fillAmount = value; }
	}

	/// <summary>
	/// Uses the only active progression, or the larger value when both are active, and 0 when
	/// neither is active. Both progressions must exist; show creates them together.
	/// </summary>
	private float getProgress()
	{
		var resourceProgress = mDownloadProgression;
		var loadingProgress = mLoadingProgression;
		
		if (resourceProgress.isActive() && !loadingProgress.isActive())
		{
			//  nur resource progress hat begonnen, also zeige/update den
			return resourceProgress.totalProgress;
		}

		if (!resourceProgress.isActive() && loadingProgress.isActive())
		{
			//  nur loading progress hat begonnen, also zeige/update den
			return loadingProgress.totalProgress;
		}

		if (resourceProgress.isActive() && loadingProgress.isActive())
		{
			//  beide progress haben begonnen, also zeige/update
			//  den mit dem hoeheren progress
			return Math.Max(resourceProgress.totalProgress, loadingProgress.totalProgress);
		}
		
		return 0;
	}

	/// <summary>
	/// Acts only when cloud availability changes. When the cloud becomes available, the button's
	/// visibility is left to the savegame token check callback. When it becomes unavailable, the
	/// button is hidden.
	/// </summary>
	private void checkCloudStatus()
	{
		if (buttonLoadCloud == null)
		{
			//  Cloud button has been removed and we have to return immediately.
			//  Otherwise it crashes when the application is being closed.
			return;
		}
		
		var saveSystemProxy = this.saveSystemProxy;
		if (saveSystemProxy != null)
		{
			var newCloudAvailable = saveSystemProxy.isCloudAvailable;
			if (mCloudIsAvailable != newCloudAvailable)
			{
				mCloudIsAvailable = newCloudAvailable;
				if (mCloudIsAvailable)
				{
					saveSystemProxy.checkCloudSavegameToken(setLoadCloudButtonActive);
				}
				else
				{
					setLoadCloudButtonActive(mCloudIsAvailable);
				}
			}
		}
	}

	private void setLoadCloudButtonActive(bool active)
	{
		buttonLoadCloud.SetActive(active);
	}

	/// <summary>
	/// Hides the button and marks the cloud as unavailable, so the next check that sees the cloud
	/// available runs the token check again.
	/// </summary>
	private void resetCloudStatus()
	{
		if (buttonLoadCloud == null)
		{
			//  Cloud button has been removed and we have to return immediately.
			//  Otherwise it crashes when the application is being closed.
			return;
		}
		
		buttonLoadCloud.SetActive(false);
		mCloudIsAvailable = false;
	}

	public void onPlayPressed()
	{
		// The callback is set before the login starts, so its result reaches onLoginFinished.
		Authentication.finished = onLoginFinished;
		Authentication.fakeLogin();

		hideWelcomeButtons();
	}

	public void onLoginPressed()
	{
		Authentication.finished = onLoginFinished;
		LoginScreenMediator.create(go =>
		{
			UiViewExtensions.requestShow(UiView.LOGIN_SCREEN_VIEW, null);
		});
	}

	/// <summary>
	/// On failure the callback stays registered, so a later login can still finish here.
	/// </summary>
	private void onLoginFinished(bool success)
	{
		if (success)
		{
			hideWelcomeButtons();
			showLoadingBar();

			Authentication.finished = null;
		}
	}

	public void onLoadCloudPressed()
	{
		var sysProxy = saveSystemProxy;
		// The cloud slot is loaded only when the cloud is available. The login attempt follows in
		// either case.
		if (sysProxy != null && sysProxy.isCloudAvailable)
		{
			sysProxy.load(SaveSystemProxy.SaveSlot.CLOUD);
		}
		
		hideWelcomeButtons();
		Authentication.tryLogin();
	}

	private void logoutFromGooglePlay()
	{
		googlePlayGames.SignOut();
		
		updateGooglePlayButton();
	}

	/// <summary>
	/// Authentication starts only when not already signed in. The button is updated now and again
	/// from both result callbacks.
	/// </summary>
	public void onGooglePlayLogIn()
	{
		var gpgsIsAuthenticate = googlePlayGames.IsAuthenticated();
		
		if (!gpgsIsAuthenticate)
		{
			AchievementPlatformFacade.instance.
				authenticate(AchievementPlatformType.GOOGLE_PLAY, googlePlaySignInSuccess, googlePlaySignInFailure);
		}

		updateGooglePlayButton();
	}
	
	private void googlePlaySignInSuccess(IAchievementPlatform platform)
	{
		updateGooglePlayButton();
	}
	
	void googlePlaySignInFailure(IAchievementPlatform platform, string errorMsg)
	{
		updateGooglePlayButton();
	}

	/// <summary>
	/// The button is hidden while signed in. Otherwise it is shown with its localized label.
	/// </summary>
	private void updateGooglePlayButton()
	{
		var gpgsIsAuthenticate = false;
		
		if (googlePlayGames != null)
		{
			gpgsIsAuthenticate = googlePlayGames.IsAuthenticated();
		}

		if (gpgsIsAuthenticate)
		{
			googlePlayButton.SetActive(false);
		}
		else
		{
			googlePlayButton.SetActive(true);
			googlePlayStatus.text = "GPGS_Login_Button".asLocalizedLabelButton();
		}
	}
	
	public void onShowPrivacyPolicy()
	{
		var data = new AlertScreenOkCancelData(
						@"OpenBrowser_Title".asLocalizedLabel(),
						@"OpenBrowser_Message".asLocalizedLabel(),
						@"ok".asLocalizedLabel(),
						@"cancel".asLocalizedLabel(),
						(s, go) =>
						{
							com.alvoria.anno.gui.view.LocaManager.instance.openPrivacyPolicy();
						});
		
		UiViewExtensions.requestShow(UiView.OPEN_BROWSER_ALERTSCREEN, data);
	}

	public override void OnDestroy()
	{
		hide();

		var loadingMediator = PureMVCBehaviour.facade.retrieveMediator("LoadingMediator") as LoadingMediator;
		// The mediator is removed only if it is bound to this instance, so a mediator serving
		// another view survives.
		if (loadingMediator != null && ReferenceEquals(loadingMediator.viewComponent, this))
		{
			PureMVCBehaviour.facade.removeMediator("LoadingMediator");
		}
	}

	/// <summary>
	/// Every reference is null-checked because hide also runs from OnDestroy.
	/// </summary>
	public override void hide()
	{
		if (mDownloadProgression != null)
		{
			mDownloadProgression.Dispose();
		}

		if (mLoadingProgression != null)
		{
			mLoadingProgression.Dispose();
		}

		if (loadingRoot != null)
		{
			loadingRoot.SetActive(false);
		}

		if (mLoadingBar != null)
		{
			mLoadingBar.SetActive(false);
		}

		if (loadingText != null)
		{
			loadingText.text = string.Empty;
		}
		
		if (progressionText != null)
		{
			progressionText.text = string.Empty;
		}

		InitZone.loadingProgress -= showInitZoneProgress;
		AssetBundleLoader.downloadProgress -= showDownloadProgress;
	}

	public override void show()
	{
		// The progressions are created before the handlers subscribe. Both are passed by ref so
		// they can attach to the static events.
		mDownloadProgression = makeProgression(ref AssetBundleLoader.downloadProgress, getDownloadCount, endDownloadProgression);
		mLoadingProgression = makeProgression(ref InitZone.loadingProgress, getLoadingCount, endLoadingProgression);

		loadingRoot.SetActive(true);
		loadingText.text = string.Empty;
		progressionText.text = getNextProgressionText();

		InitZone.loadingProgress += showInitZoneProgress;
		AssetBundleLoader.downloadProgress += showDownloadProgress;

		if (LoginScreenMediator.isActive())
		{
			UiViewExtensions.requestShow(UiView.LOGIN_SCREEN_VIEW, null);
		}
	}

	private static int getDownloadCount()
	{
		return ResourceBehaviour.instance.gameStartupBundles.Length;
	}

	/// <summary>
	/// Zone initialisation counts as a single step, while the download counts one step per startup
	/// bundle.
	/// </summary>
	private static int getLoadingCount()
	{
		return 1;
	}

	private DownloadProgression makeProgression(ref Event<string, float> evt, Func<int> getTotalCount, Action ended)
	{
		var downloadProgression = new DownloadProgression(ref evt, getTotalCount);
		downloadProgression.started += showLoadingBar;
		downloadProgression.ended += ended;
		return downloadProgression;
	}

	/// <summary>
	/// Skipped while the welcome buttons are visible, unless allowLoadingBar was set. A loading
	/// progression that has already advanced is reset, so the bar starts again from 0.
	/// </summary>
	private void showLoadingBar()
	{
		if (buttonsWelcome.activeSelf && !allowLoadingBar)
		{
			return;
		}
		if (mLoadingProgression.totalProgress > 0)
		{
			mLoadingProgression.resetProgress();
		}

		allowLoadingBar = false;

		log("showLoadingBar");
		mLoadingBar.SetActive(true);
		fillAmount = 0;
	}

	private void endLoadingProgression()
	{
		log("endLoadingProgression");
		end(mLoadingProgression);
	}

	private void endDownloadProgression()
	{
		log("endDownloadProgression");
		end(mDownloadProgression);
	}

	/// <summary>
	/// Hides the bar and disposes the progression that ended.
	/// </summary>
	private void end(DownloadProgression progression)
	{
		mLoadingBar.SetActive(false);
		progression.Dispose();
	}
	
	/// <summary>
	/// A new tip text is picked each time the loading text changes.
	/// </summary>
	private void showInitZoneProgress(string currentLoadingText, float progress)
	{
		if (loadingText.text != currentLoadingText)
		{
			progressionText.text = getNextProgressionText();
		}
		loadingText.text = currentLoadingText;
	}

	private void showDownloadProgress(string text, float progress)
	{
		// At 0 and at 1, the text and the tip are refreshed and the counter starts over. In
		// between, the text is refreshed only on every 10th update.
		if (progress == 0f || progress == 1f)
		{
			mDownloadUpdateCount = 0;
			loadingText.text = text;
			progressionText.text = getNextProgressionText();
		}
		else
		{
			++mDownloadUpdateCount;
			if (mDownloadUpdateCount % 10 == 0)
			{
				loadingText.text = text;
			}
		}
	}

	/// <summary>
	/// Cycles through the shuffled texts and wraps to the start. Returns an empty string when there
	/// are none.
	/// </summary>
	private string getNextProgressionText()
	{
		var text = string.Empty;
		if (mProgressionTexts != null && mProgressionTexts.Length > 0)
		{
			if (mProgressionIndex >= mProgressionTexts.Length)
			{
				mProgressionIndex = 0;
			}

			text = mProgressionTexts[mProgressionIndex];
			++mProgressionIndex;
		}
		return text;
	}

	public void showWelcomeButtons()
	{
		resetCloudStatus();
		buttonsWelcome.SetActive(true);
		// While authorization is still in progress, the Google Play button stays hidden and a
		// coroutine waits frame by frame before updating it.
		if(SocialInitialize.mAuthorizationIsStillInProgress)
		{
			googlePlayButton.SetActive(false);
			RalroTix.E.startCoroutine(updateGooglePlayButtonCoroutine());
		}
		else
		{
			updateGooglePlayButton();
		}
	}

	private IEnumerator updateGooglePlayButtonCoroutine()
	{
		while(SocialInitialize.mAuthorizationIsStillInProgress)
		{
			yield return 0;
		}
		updateGooglePlayButton();
	}

	public void hideWelcomeButtons()
	{
		buttonsWelcome.SetActive(false);
	}

	/// <summary>
	/// The body is empty, so the log calls have no effect.
	/// </summary>
	private static void log(string funcname, object arg = null)
	{
	}
}
