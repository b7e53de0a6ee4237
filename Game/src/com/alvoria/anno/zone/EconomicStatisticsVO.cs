/*
 * Extends the base economic statistics with a mapping from civ level to tax income, kept on a
 * dynamic flash.Object. In both directions the base fields come first, then the mapping as a count
 * followed by key and value pairs, so writer and reader stay aligned. Reading replaces any
 * existing mapping with a fresh object.
 */
namespace com.alvoria.anno.zone {
	using System;
	using com.alvoria.anno.component;
	using com.alvoria.anno.serialization;
	using FluorineFx.AMF3;
	using flash;


	public class EconomicStatisticsVO : BaseEconomicStatisticsVO, IExternalizable {
		public EconomicStatisticsVO() {
		}

		public flash.Object civLevelTaxIncomeMapping;

		/// <summary>
		/// After the base fields: the count, then each civ level (int) with its tax income (double).
		/// </summary>
		public override void writeExternal(IDataOutput output) {
			base.writeExternal(output);
			var levels = new System.Collections.Generic.List<string>();
			if (civLevelTaxIncomeMapping != null) {
				KeysEnumerator<string> keys = flash.Object.GetForInEnumerator(civLevelTaxIncomeMapping);
				while (keys.MoveNext()) {
					levels.Add(keys.Current);
				}
			}
			output.writeInt(levels.Count);
			foreach (string level in levels) {
				// Keys come back from enumeration as strings, so each must parse as an int: a key
				// "2" is written as 2, and a non-numeric key throws FormatException.
				output.writeInt(int.Parse(level));
				output.writeDouble(flash.Object.Number(civLevelTaxIncomeMapping[level]));
			}
		}

		public override void readExternal(IDataInput input) {
			int size = 0;
			int counter = 0;
			base.readExternal(input);
			this.civLevelTaxIncomeMapping = new flash.Object();
			size = input.readInt();
			counter = 0;
			while(( counter < size )) {
				this.civLevelTaxIncomeMapping[input.readInt()] = input.readDouble();
				counter++;
			}
		}
	}
}
