/*
 * Satisfaction level definition whose writeExternal and readExternal only delegate to
 * BaseSatisfactionLevelDefinitionVO, keeping its layout.
 */
using flash;
using flash.utils;
using FluorineFx.AMF3;

namespace com.alvoria.anno.satisfaction
{
    public class SatisfactionLevelDefinitionVO : BaseSatisfactionLevelDefinitionVO
	{
		public SatisfactionLevelDefinitionVO()
		{
			return;
		}

		public override void writeExternal(IDataOutput output)
		{
			base.writeExternal(output);
			return;
		}

		public override void readExternal(IDataInput input)
		{
			base.readExternal(input);
			return;
		}
	}
}
