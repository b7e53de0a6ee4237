/*
 * Concrete avatar part unlock type that adds nothing to its base.
 */
namespace com.alvoria.anno.avatar
{


	public class UnLockAvatarPartVO : BaseUnLockAvatarPartVO
	{
		public UnLockAvatarPartVO()
		{
		}
	}
}
