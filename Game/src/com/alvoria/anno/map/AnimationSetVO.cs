/*
 * Animation set value object; its ComplexGO reference starts out null.
 */
using global::com.alvoria.anno.go;



namespace com.alvoria.anno.map
{
	public sealed class AnimationSetVO : BaseAnimationSetVO
	{
		// link to animation
		public ComplexGO complexGO;

		public AnimationSetVO() : base()
		{
		}
	}
}
