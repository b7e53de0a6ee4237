/*
 * Error identifiers as compile-time string constants. Code that uses them gets the literal copied
 * in, so a changed value only takes effect once that code is rebuilt.
 */
namespace com.alvoria.anno.enums
{
    public class ERROR_CODES
    {
        public const string BB_AUTH_FAILED = "BigBrother.AuthFailed";
        public const string BB_SERVICE_FAILED = "BigBrother.ServiceFailed";
        public const string BB_FILE_NOT_FOUND = "BigBrother.FileNotFound";
        public const string BB_SERVERS_FULL = "BigBrother.ServerFull";
    }
}
