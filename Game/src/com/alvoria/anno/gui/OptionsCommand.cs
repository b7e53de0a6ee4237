/*
 * String names for the register confirmation, the closing of the feedback screen and leaderboard
 * checks.
 */
namespace com.alvoria.anno.gui
{
    public class OptionsCommand
    {
        public const string REGISTER_CONFIRMATION = "REGISTER_CONFIRMATION";
        public const string FEEDBACK_SCREEN_CLOSED = "FEEDBACK_SCREEN_CLOSED";
        public const string CHECK_LEADERBOARDS = "CHECK_LEADERBOARDS";

        public OptionsCommand()
        {
        }
    }
}
