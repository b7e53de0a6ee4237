/*
 * Exposes the base mystery box type with a public parameterless constructor.
 */
using FluorineFx;
using FluorineFx.AMF3;



namespace com.alvoria.anno.loottable
{
	public class MysteryBoxVO : BaseMysteryBoxVO
	{
		
		public MysteryBoxVO() : base()
		{
			
		}
	}
}
