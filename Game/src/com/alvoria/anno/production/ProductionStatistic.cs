/*
 * Constructor, writeExternal and readExternal only forward to BaseProductionStatistic, so every
 * field and its wire order are defined there.
 */
using flash.display;
using flash.events;
using flash;
using flash.utils;
using FluorineFx.AMF3;

namespace com.alvoria.anno.production
{
    /// <summary>
    /// Serialisation is left wholly to the base class.
    /// </summary>
    public class ProductionStatistic : BaseProductionStatistic
	{
		public ProductionStatistic()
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
			// Delegating both directions keeps the read order matching the write order.
			base.readExternal(input);
			return;
		}
	}
}
