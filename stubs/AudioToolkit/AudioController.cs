// Stand-in for the audio toolkit's AudioController: keeps the category volumes and which music plays; no sound is made.
using System.Collections.Generic;

public static class AudioController
{
	private static readonly Dictionary<string, float> sCategoryVolumes = new Dictionary<string, float>();
	private static string sMusicPlaying;

	/// <summary>
	/// Sets the volume (0 to 1) of every sound of the category.
	/// </summary>
	public static void SetCategoryVolume(string name, float volume)
	{
		sCategoryVolumes[name] = volume < 0f ? 0f : (volume > 1f ? 1f : volume);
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
