using FluorineFx;
using FluorineFx.AMF3;
using FluorineFx.IO;



namespace com.alvoria.anno.loottable
{
	public class LoottableGroupVO : BaseLoottableGroupVO
	{
		
		public LoottableGroupVO() : base()
		{
			
		}
	}
}
