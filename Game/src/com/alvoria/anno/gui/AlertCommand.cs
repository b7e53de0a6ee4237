/*
 * String names for commands that show, hide or remove the alert screen's OK button. Each value
 * equals its constant name.
 */
namespace com.alvoria.anno.gui
{
    public class AlertCommand
    {
        public const string SHOW_ALERT_SCREEN_OK_BUTTON = "SHOW_ALERT_SCREEN_OK_BUTTON";
        public const string HIDE_ALERT_SCREEN_OK_BUTTON = "HIDE_ALERT_SCREEN_OK_BUTTON";
        public const string REMOVE_ALERT_SCREEN_OK_BUTTON = "REMOVE_ALERT_SCREEN_OK_BUTTON";

        public AlertCommand()
        {
        }
    }
}
