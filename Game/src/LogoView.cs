/*
 * Plays the intro movie full screen when it has not been played for more than a week, then fires
 * onEnded once a short delay has passed. The last playback time is kept in PlayerPrefs as seconds
 * since 1970 (UTC).
 */
using UnityEngine;
using System.Collections;

public class LogoView : UiViewBehaviour {

	private const string VIDEO = "Intro.mp4";
	private const string LOGO_PLAYBACKTIME = "lastLogoPlaybackTime";
	/// <summary>
	/// 604800 seconds. If the stored time is 1000000, the movie plays again only once the current
	/// time exceeds 1604800.
	/// </summary>
	private const int WEEK_IN_SECONDS = 60 * 60 * 24 * 7;

	public static RalroTix.Event onEnded;
	
	public override void show() {
		loadingRoot.SetActive(true);

		// playback intro if one week is over
		int currentTime = (int)System.DateTime.UtcNow.Subtract (new System.DateTime (1970, 1, 1)).TotalSeconds;
		// The time is stored before the movie starts, so a playback cancelled by input still
		// counts toward the week.
		if (!PlayerPrefs.HasKey (LOGO_PLAYBACKTIME) || currentTime - PlayerPrefs.GetInt (LOGO_PLAYBACKTIME) > WEEK_IN_SECONDS) {
			PlayerPrefs.SetInt (LOGO_PLAYBACKTIME, currentTime);
			Handheld.PlayFullScreenMovie (VIDEO, Color.black, FullScreenMovieControlMode.CancelOnInput);
		}

		// onEnded is fired whether or not the movie played, after a 0.1 second wait started
		// through waitAndContinue.
		RalroTix.E.startCoroutine(waitAndContinue(0.1f, () => RalroTix.EventExtensions.fire(onEnded)));
	}

	public override void hide() {
		loadingRoot.SetActive(false);
	}

	static IEnumerator waitAndContinue(float seconds, System.Action continueWithAction){
		yield return RalroTix.E.waitForSeconds(seconds);
		continueWithAction ();
	}
}
