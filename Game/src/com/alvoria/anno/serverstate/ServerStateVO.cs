/*
 * Subclass of BaseServerStateVO with only an empty constructor.
 */
namespace com.alvoria.anno.serverstate
{
    public class ServerStateVO : BaseServerStateVO
    {
        public ServerStateVO()
        {
        }
    }
}
