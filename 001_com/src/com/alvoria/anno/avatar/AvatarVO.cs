using com.alvoria.anno.components;

namespace com.alvoria.anno.avatar
{

	using AvatarPersitenceContextVO = com.alvoria.anno.constants.AvatarPersitenceContextVO;

	public class AvatarVO : com.alvoria.anno.noGen.avatar.BaseAvatarVO
	{
		public AvatarVO()
		{

			// Tags every avatar with the AVATAR component type at construction.
			this.componentId = com.alvoria.anno.components.ComponentTypes.AVATAR;
		}
	}
}
