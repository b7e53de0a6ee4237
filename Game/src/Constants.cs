/// <summary>
/// Values of the audio settings: a category's volume when it is on or off, and the music played
/// in the game.
/// </summary>
public static class Constants
{
	public const float ENABLED = 1f;
	public const float DISABLED = 0f;
	public const string BACKGROUND_MUSIC_NAME = "backgroundMusic";
}
