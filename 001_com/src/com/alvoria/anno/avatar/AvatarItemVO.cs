namespace com.alvoria.anno.avatar
{

	using AvatarPersitenceContextVO = com.alvoria.anno.constants.AvatarPersitenceContextVO;

	/// <summary>
	/// Adds nothing beyond its generated base class.
	/// </summary>
	public class AvatarItemVO : com.alvoria.anno.noGen.avatar.BaseAvatarItemVO
	{
		public AvatarItemVO()
		{
		}
	}
}
