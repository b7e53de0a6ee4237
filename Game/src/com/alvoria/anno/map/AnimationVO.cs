

/*
 * Sealed concrete form of BaseAnimationVO, which supplies every field, setter, serialization and
 * duplication step.
 */
namespace com.alvoria.anno.map
{
	public sealed class AnimationVO : BaseAnimationVO
	{
		
		public AnimationVO() : base()
		{
		}
	}
}
