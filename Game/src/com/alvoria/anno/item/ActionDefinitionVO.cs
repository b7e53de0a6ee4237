/*
 * Hides the base content member with a property that always returns an empty string.
 */
using FluorineFx.AMF3;

namespace com.alvoria.anno.item
{
	public class ActionDefinitionVO : BaseActionDefinitionVO, IExternalizable
	{
		public ActionDefinitionVO()
		{
		}

		public new string content
		{
			get { return string.Empty; }
		}
	}
}
