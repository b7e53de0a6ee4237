/*
 * String names for steps of the highlight sequence. Each value is the constant name prefixed with
 * HIGHLIGHT_, so NEXT is "HIGHLIGHT_NEXT".
 */
namespace com.alvoria.anno.gui
{
    public class HighlightCommand
    {
        public const string START = "HIGHLIGHT_START";
        public const string STOP = "HIGHLIGHT_STOP";
        public const string RESTART = "HIGHLIGHT_RESTART";
        public const string CONTINUE = "HIGHLIGHT_CONTINUE";
        public const string NEXT = "HIGHLIGHT_NEXT";
        public const string PREVIOUS = "HIGHLIGHT_PREVIOUS";
        public const string FINISH = "HIGHLIGHT_FINISH";
        public const string UPDATE_DYNAMIC_ADVISOR_TEXT = "HIGHLIGHT_UPDATE_DYNAMIC_ADVISOR_TEXT";

        public HighlightCommand()
        {
        }
    }
}
