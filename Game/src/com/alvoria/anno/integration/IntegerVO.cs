/*
 * Makes .NET ToString give the same text as the flash-style toString.
 */
namespace com.alvoria.anno.integration
{
	public class IntegerVO : BaseIntegerVO
	{
		// Constructor
		public IntegerVO()
		{			
		}

		public override string ToString()
		{
			return toString();
		}
	}
}
