/*
 * Holds string names for log categories; Controller copies MVC and COMMAND into its own constants.
 */
namespace PureMVC.Core {
    public class LogCategory {
        public const string MVC = "MVC";
        public const string COMMAND = "COMMAND";
        public const string MEDIATOR = "MEDIATOR";
        public const string PROXY = "PROXY";
        public const string TRACKING = "TRACKING";
    }
}
