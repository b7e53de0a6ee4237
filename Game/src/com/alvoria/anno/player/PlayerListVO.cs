/*
 * Empty subclass of BasePlayerListVO, marked FluorineFx AMF3 IExternalizable.
 */
namespace com.alvoria.anno.player
{
    using FluorineFx.AMF3;

    public class PlayerListVO : BasePlayerListVO, IExternalizable
    {
        public PlayerListVO()
        {
        }
    }
}
