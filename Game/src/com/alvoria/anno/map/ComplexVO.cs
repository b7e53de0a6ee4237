

/*
 * Gives the base map complex type a public parameterless constructor and nothing more.
 */
namespace com.alvoria.anno.map
{
	public class ComplexVO : BaseComplexVO
	{
		public ComplexVO() : base()
		{
		}
	}
}
