// Stand-in for the audio toolkit's AudioController: keeps which music plays; no sound is made.

public static class AudioController
{
	private static string sMusicPlaying;

	/// <summary>
	/// Sets the volume (0 to 1) of every sound of the category; as nothing is heard, it is not kept.
	/// </summary>
	public static void SetCategoryVolume(string name, float volume)
	{
	}

	/// <summary>
	/// Whether the music (or sound) with the name is playing.
	/// </summary>
	public static bool IsPlaying(string audioID)
	{
		return audioID != null && audioID == sMusicPlaying;
	}

	/// <summary>
	/// Plays the music with the name in place of the music playing.
	/// </summary>
	public static void PlayMusic(string audioID)
	{
		sMusicPlaying = audioID;
	}

	public static void StopMusic()
	{
		sMusicPlaying = null;
	}

	/// <summary>
	/// Plays the sound effect once; it is over at once, as nothing is heard.
	/// </summary>
	public static void Play(string audioID)
	{
	}
}
