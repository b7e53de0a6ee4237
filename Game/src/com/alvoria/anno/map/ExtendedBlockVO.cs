


/*
 * Block data extended with a public integer alpha that defaults to 0.
 */
namespace com.alvoria.anno.map
{
	public class ExtendedBlockVO : BlockVO
	{
		public int alpha;
		
		public ExtendedBlockVO() : base()
		{
		}
    }
}
