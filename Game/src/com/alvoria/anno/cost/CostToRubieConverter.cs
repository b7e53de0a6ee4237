/*
 * Converts costs into a ruby amount using price tables held in static fields, which readExternal
 * fills from a stream. Until it runs, coin and time prices are 0 and the multiplier is 1.
 * convertCostContainerVO adds up convertCostEntryVO for each entry, and that method picks a
 * converter by cost type. Each converter multiplies by priceMultiplier and rounds up to a whole
 * ruby. roundToPriceBarrier snaps a total to the steps set by the threshold list.
 */
namespace com.alvoria.anno.cost {
	public class CostToRubieConverter : flash.Object {
		public CostToRubieConverter() {
		}

		static private double priceMultiplier = 1d;
		static private double coinPrice = 0d;
		static private double perSecondPrice = 0d;
		/// <summary>
		/// Price tables keyed by good, item and generic currency id. readExternal writes them and
		/// the convert methods read them.
		/// </summary>
		static private flash.Object goodPrices_Id = new flash.Object();
		static private flash.Object itemPrices_Id = new flash.Object();
		static private flash.Object genericCurrencyPrices_Id = new flash.Object();
		/// <summary>
		/// Thresholds in stream order. roundToPriceBarrier uses the first one whose max lies above
		/// the price.
		/// </summary>
		static private flash.Vector<ThresholdPriceVO> thresholdPriceList = new flash.Vector<ThresholdPriceVO>();
		/// <summary>
		/// Each entry is rounded up on its own, so the sum can exceed the rounded total: two
		/// entries worth 1.2 rubies each give 2 + 2 = 4, not 3. An empty container gives 0.
		/// </summary>
		static public int convertCostContainerVO(CostContainerVO _costContainer) {
			int rubies = 0;
			rubies = 0;
			{
				global::System.Collections.Generic.List<CostEntryVO>.Enumerator costEntryEnumerator = flash.Object.GetForEachEnumerator(_costContainer.getList());
				CostEntryVO costEntryVO = null;
				while (flash.Object.GetValueFromEnumerator(ref costEntryEnumerator, ref costEntryVO)) {
					rubies += convertCostEntryVO(costEntryVO);
				}
			}
			return rubies;
		}

		/// <summary>
		/// RIGHTS and ITEM_DEFINITION both use the item price table. HARDCURRENCY is already in
		/// rubies and returns its amount unchanged. Any other type returns 0.
		/// </summary>
		static public int convertCostEntryVO(CostEntryVO _costEntry) {
			switch (flash.Object.EvaluateSwitch<global::com.alvoria.anno.cost.CostType>(_costEntry.getType(), global::com.alvoria.anno.cost.CostType.COINS, global::com.alvoria.anno.cost.CostType.GOODS, global::com.alvoria.anno.cost.CostType.RIGHTS, global::com.alvoria.anno.cost.CostType.ITEM_DEFINITION, global::com.alvoria.anno.cost.CostType.GENERICCURRENCY, global::com.alvoria.anno.cost.CostType.HARDCURRENCY)) {
				case 0:
					return convertCoins(_costEntry.amount);
				case 1:
					return convertGood(_costEntry.id, _costEntry.amount);
				case 2:
				case 3:
					return convertItem(_costEntry.id, _costEntry.amount);
				case 4:
					return convertGenericCurrency(_costEntry.id, _costEntry.amount);
				case 5:
					return _costEntry.getAmount();
				case 6:
					flash.Object.trace("Can't convert " + _costEntry.getType().name + " to Rubies");
					return 0;
			}
			return 0;
		}

		/// <summary>
		/// Coins and goods are divided by GOODS_MULTIPLIER before pricing, while items, generic
		/// currencies and time are not. Example: coinPrice 0.3, an amount that is 5 after the
		/// division and priceMultiplier 1 give 1.5, which rounds up to 2.
		/// </summary>
		static public int convertCoins(double _amount) {
			return flash.Object.@int(flash.Math.ceil(coinPrice * _amount / com.alvoria.anno.gameobjects.GameSettingsVO.GOODS_MULTIPLIER * priceMultiplier));
		}

		static public int convertGood(int _id, double _amount) {
			return flash.Object.@int(flash.Math.ceil(flash.Object.@double(goodPrices_Id[_id]) * _amount / com.alvoria.anno.gameobjects.GameSettingsVO.GOODS_MULTIPLIER * priceMultiplier));
		}

		static public int convertItem(int _id, double _amount) {
			return flash.Object.@int(flash.Math.ceil(flash.Object.@double(itemPrices_Id[_id]) * _amount * priceMultiplier));
		}

		static public int convertGenericCurrency(int _id, double _amount) {
			return flash.Object.@int(flash.Math.ceil(flash.Object.@double(genericCurrencyPrices_Id[_id]) * _amount * priceMultiplier));
		}

		static public int convertTime(double _seconds) {
			return flash.Object.@int(flash.Math.ceil(perSecondPrice * _seconds * priceMultiplier));
		}

		/// <summary>
		/// Uses the first threshold whose max is above _rubies. The price is cut down to a multiple
		/// of stepSize. The remainder becomes a full extra step if it reaches roundOff, and nothing
		/// otherwise; then priceBarrier is added. Example: with stepSize 10, roundOff 5 and
		/// priceBarrier 0, 47 gives 40 + 10 = 50 and 43 gives 40. A price at or above every max is
		/// returned unchanged.
		/// </summary>
		static public int roundToPriceBarrier(int _rubies) {
			int i = 0;
			ThresholdPriceVO thresholdPrice = null;
			int exceedingRubies = 0;
			int sanitizedPrice = 0;
			{
				i = 0;
				for (; i < thresholdPriceList.Length; i++) {
					thresholdPrice = thresholdPriceList[i];
					if (_rubies < thresholdPrice.max) {
						exceedingRubies = _rubies % thresholdPrice.stepSize;
						sanitizedPrice = flash.Object.@int(flash.Math.floor(_rubies / thresholdPrice.stepSize) * thresholdPrice.stepSize);
						if (exceedingRubies < thresholdPrice.roundOff) {
							exceedingRubies = 0;
						} else {
							exceedingRubies = thresholdPrice.stepSize;
						}
						exceedingRubies += thresholdPrice.priceBarrier;
						return sanitizedPrice + exceedingRubies;
					}
				}
			}
			return _rubies;
		}

		/// <summary>
		/// Reads in this fixed order: priceMultiplier, coinPrice and perSecondPrice as doubles.
		/// Then come three blocks, for goods, items and generic currencies, each an int count
		/// followed by that many pairs of an int id and a double price. Last comes an int count of
		/// thresholds, each read by ThresholdPriceVO.readExternal. A repeated id keeps the last
		/// price read.
		/// </summary>
		static public void readExternal(FluorineFx.AMF3.IDataInput input) {
			int i = 0;
			int goodType_Id = 0;
			double price = 0d;
			int numGoodPrices = 0;
			int numItemTypes = 0;
			int numGenericCurrencies = 0;
			int numThresholdPrices = 0;
			ThresholdPriceVO thresholdPrice = null;
			priceMultiplier = input.readDouble();
			coinPrice = input.readDouble();
			perSecondPrice = input.readDouble();
			numGoodPrices = input.readInt();
			{
				i = 0;
				for (; i < numGoodPrices; i++) {
					goodType_Id = input.readInt();
					price = input.readDouble();
					goodPrices_Id[goodType_Id] = price;
				}
			}
			numItemTypes = input.readInt();
			{
				i = 0;
				for (; i < numItemTypes; i++) {
					goodType_Id = input.readInt();
					price = input.readDouble();
					itemPrices_Id[goodType_Id] = price;
				}
			}
			numGenericCurrencies = input.readInt();
			{
				i = 0;
				for (; i < numGenericCurrencies; i++) {
					goodType_Id = input.readInt();
					price = input.readDouble();
					genericCurrencyPrices_Id[goodType_Id] = price;
				}
			}
			numThresholdPrices = input.readInt();
			{
				i = 0;
				for (; i < numThresholdPrices; i++) {
					thresholdPrice = new ThresholdPriceVO();
					thresholdPrice.readExternal(input);
					// Thresholds are appended in stream order, and that order decides which one
					// roundToPriceBarrier matches first.
					thresholdPriceList.push(thresholdPrice);
				}
			}
		}
	}
}
