/*
 * Holds a single command name, SHOW, whose value is the bare string "SHOW".
 */
namespace com.alvoria.anno.gui
{
    public class IslandCycleCommand
    {
        public const string SHOW = "SHOW";

        public IslandCycleCommand()
        {
        }
    }
}
