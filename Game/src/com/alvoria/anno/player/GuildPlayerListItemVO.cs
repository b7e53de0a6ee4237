/*
 * Empty subclass of BaseGuildPlayerListItemVO, marked FluorineFx AMF3 IExternalizable.
 */
namespace com.alvoria.anno.player
{
    using FluorineFx.AMF3;

    public class GuildPlayerListItemVO : BaseGuildPlayerListItemVO, IExternalizable
    {
        public GuildPlayerListItemVO()
        {
        }
    }
}
