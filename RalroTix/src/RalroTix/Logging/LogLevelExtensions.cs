namespace RalroTix.Logging
{
    public static class LogLevelExtensions
    {
        /// <summary>
        /// The level's name, e.g. "WARN".
        /// </summary>
        public static string toString(this LogLevel level)
        {
            return level.ToString();
        }
    }
}
