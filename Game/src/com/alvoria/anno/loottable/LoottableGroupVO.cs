/*
 * Makes the base loot table group type usable through a public parameterless constructor.
 */
using FluorineFx;
using FluorineFx.AMF3;



namespace com.alvoria.anno.loottable
{
	public class LoottableGroupVO : BaseLoottableGroupVO
	{
		
		public LoottableGroupVO() : base()
		{
			
		}
	}
}
