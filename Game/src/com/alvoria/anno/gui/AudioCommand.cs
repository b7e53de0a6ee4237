/*
 * String names for commands that play a sound effect or mute audio.
 */
namespace com.alvoria.anno.gui
{
    public class AudioCommand
    {
        public const string PLAY_SFX = "PLAY_SFX";
        public const string MUTE_AUDIO = "MUTE_AUDIO";

        public AudioCommand()
        {
        }
    }
}
