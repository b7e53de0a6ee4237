/*
 * Avatar value object that tags itself with the AVATAR component type when it is constructed.
 */
using com.alvoria.anno.components;

namespace com.alvoria.anno.avatar
{


	public class AvatarVO : BaseAvatarVO
	{
		public AvatarVO()
		{

			this.componentId = com.alvoria.anno.components.ComponentTypes.AVATAR;
		}
	}
}
