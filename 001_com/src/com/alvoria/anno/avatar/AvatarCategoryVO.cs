namespace com.alvoria.anno.avatar
{

	using AvatarPersitenceContextVO = com.alvoria.anno.constants.AvatarPersitenceContextVO;

	/// <summary>
	/// Adds nothing beyond its generated base class.
	/// </summary>
	public class AvatarCategoryVO : com.alvoria.anno.noGen.avatar.BaseAvatarCategoryVO
	{
		public AvatarCategoryVO()
		{
		}
	}
}
