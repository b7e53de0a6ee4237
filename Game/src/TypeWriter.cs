using UnityEngine;

/// <summary>
/// Types a text into its label a few characters each frame. A trigger while it types shows the
/// whole text at once; stopped tells that the whole text is shown.
/// </summary>
public class TypeWriter : MonoBehaviour
{
	public UILabel label;
	public float charactersPerSecond = 40f;

	private string mText = string.Empty;
	private float mShownCharacters;
	private bool mStopped = true;

	public bool stopped
	{
		get { return mStopped; }
	}

	public void start(string text)
	{
		mText = text ?? string.Empty;
		mShownCharacters = 0;
		mStopped = mText.Length == 0;
		label.text = string.Empty;
	}

	public void showAllText()
	{
		mShownCharacters = mText.Length;
		label.text = mText;
		mStopped = true;
	}

	public void triggerNextState()
	{
		if (!mStopped)
		{
			showAllText();
		}
	}

	public void Update()
	{
		if (mStopped)
		{
			return;
		}
		mShownCharacters += charactersPerSecond * Time.deltaTime;
		int shown = Mathf.Min(mText.Length, (int)mShownCharacters);
		label.text = mText.Substring(0, shown);
		if (shown >= mText.Length)
		{
			mStopped = true;
		}
	}
}
