/*
 * Concrete avatar part definition type that adds nothing to its base.
 */
namespace com.alvoria.anno.avatar
{


	public class AvatarPartDefinitionVO : BaseAvatarPartDefinitionVO
	{
		public AvatarPartDefinitionVO()
		{
		}
	}
}
