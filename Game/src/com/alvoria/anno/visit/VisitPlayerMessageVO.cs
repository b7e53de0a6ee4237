
/*
 * Empty subclass that adds nothing to BaseVisitPlayerMessageVO.
 */
namespace com.alvoria.anno.visit
{
	public class VisitPlayerMessageVO : BaseVisitPlayerMessageVO
	{
		public VisitPlayerMessageVO()
		{
		}
	}
}
