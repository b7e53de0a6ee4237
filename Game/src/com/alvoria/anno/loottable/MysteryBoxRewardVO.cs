/*
 * Exposes the base mystery box reward type with a public parameterless constructor.
 */
using FluorineFx;
using FluorineFx.AMF3;



namespace com.alvoria.anno.loottable
{
	public class MysteryBoxRewardVO : BaseMysteryBoxRewardVO
	{
		
		public MysteryBoxRewardVO() : base()
		{
			
		}
	}
}
