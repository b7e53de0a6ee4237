/*
 * Empty subclass of BasePlayerListItemVO, marked FluorineFx AMF3 IExternalizable.
 */
namespace com.alvoria.anno.player
{
    using FluorineFx.AMF3;

    public class PlayerListItemVO : BasePlayerListItemVO, IExternalizable
    {
        public PlayerListItemVO()
        {
        }
    }
}
