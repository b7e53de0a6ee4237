/*
 * String names for application life-cycle and account commands, plus a table that maps each
 * command string to a position. getIdx scans availableCommands in order, so the array's order, not
 * the order of the declarations, defines each command's index.
 */
namespace com.alvoria.anno.gui
{
    public class ApplicationCommand
    {
        public const string ADD_HUD = "ADD_HUD";
        public const string TEARDOWN = "TEARDOWN";

        public const string STARTUP_FINISHED = "STARTUP_FINISHED";
        public const string ISLAND_LOADED = "ISLAND_LOADED";
        public const string ON_APPLICATION_QUIT = "ON_APPLICATION_QUIT";
        public const string GAME_ERROR = "GAME_ERROR";
        /// <summary>
        /// Three values, such as "InitDConsole", differ from their constant names. Lookups compare
        /// these exact values.
        /// </summary>
        public const string INIT_DCONSOLE = "InitDConsole";
        public const string INITIALIZE = "Initialize";
        public const string STARTUP = "Startup";
        public const string HIDE_WELCOME_BUTTONS = "HIDE_WELCOME_BUTTONS";
        public const string SHOW_WELCOME_BUTTONS = "SHOW_WELCOME_BUTTONS";
        public const string ACCOUNT_REQUEST_PLAY = "ACCOUNT_REQUEST_PLAY";
        public const string ACCOUNT_RESPONSE_PLAY = "ACCOUNT_RESPONSE_PLAY";
        public const string ACCOUNT_RESPONSE_GUEST_PLAY = "ACCOUNT_RESPONSE_GUEST_PLAY";
        public const string ACCOUNT_REQUEST_GUEST_CREATE = "ACCOUNT_REQUEST_GUEST_CREATE";
        public const string ACCOUNT_REQUEST_GUEST_REGISTER = "ACCOUNT_REQUEST_GUEST_REGISTER";
        public const string ACCOUNT_RESPONSE_GUEST_REGISTER = "ACCOUNT_RESPONSE_GUEST_REGISTER";
        public const string ACCOUNT_REQUEST_AUTH_TOKEN_VALIDATION = "ACCOUNT_REQUEST_AUTH_TOKEN_VALIDATION";
        public const string ACCOUNT_REQUEST_AUTH_TOKEN_RENEWAL = "ACCOUNT_REQUEST_AUTH_TOKEN_RENEWAL";
        public const string ACCOUNT_AUTH_TOKEN_RENEWAL = "ACCOUNT_AUTH_TOKEN_RENEWAL";

        /// <summary>
        /// Positions here are what getIdx returns. For example, TEARDOWN is 1, and
        /// SHOW_WELCOME_BUTTONS is 9 while HIDE_WELCOME_BUTTONS is 10, the reverse of their
        /// declaration order.
        /// </summary>
        public static string[] availableCommands = new string[] { ADD_HUD, TEARDOWN, STARTUP_FINISHED, ISLAND_LOADED, ON_APPLICATION_QUIT, GAME_ERROR, INIT_DCONSOLE, INITIALIZE, STARTUP, SHOW_WELCOME_BUTTONS, HIDE_WELCOME_BUTTONS, ACCOUNT_REQUEST_PLAY, ACCOUNT_RESPONSE_PLAY, ACCOUNT_RESPONSE_GUEST_PLAY, ACCOUNT_REQUEST_GUEST_CREATE, ACCOUNT_REQUEST_GUEST_REGISTER, ACCOUNT_RESPONSE_GUEST_REGISTER, ACCOUNT_REQUEST_AUTH_TOKEN_VALIDATION, ACCOUNT_REQUEST_AUTH_TOKEN_RENEWAL, ACCOUNT_AUTH_TOKEN_RENEWAL };

        public ApplicationCommand()
        {
        }

        /// <summary>
        /// A linear search with string equality that returns the first matching index, or -1 for
        /// null or any string not in the table. For example, "Startup" gives 8 while "STARTUP"
        /// gives -1.
        /// </summary>
        public static int getIdx(string command)
        {
            int index = 0;
            while (index < availableCommands.Length)
            {
                if (availableCommands[index] == command)
                {
                    return index;
                }
                index++;
            }
            return -1;
        }
    }
}
