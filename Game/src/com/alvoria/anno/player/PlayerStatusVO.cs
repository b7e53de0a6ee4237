/*
 * Subclass of BasePlayerStatusVO with only an empty constructor.
 */
namespace com.alvoria.anno.player
{
    public class PlayerStatusVO : BasePlayerStatusVO
    {
        public PlayerStatusVO()
        {
        }
    }
}
