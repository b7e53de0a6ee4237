// The for-each helpers of flash.Object for the game's own value types, kept apart from
// Object.cs, which knows no game type.
using System.Collections.Generic;

namespace flash {
	public partial class Object {
		/// <summary>
		/// Advances the caller's enumerator one step and, if it reached an element, stores that
		/// element in target; the bool tells the caller whether target now holds a fresh element. A
		/// loop that calls this until it returns false visits every element once. Trace for a list
		/// [a, b]: the first call returns true with target a, the second true with b, and the third
		/// false with target still b, because target is written only on success. Both arguments are
		/// ref, so target must be definitely assigned before the first call, and the caller's
		/// declared target type picks the overload.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.VODynamicType>.Enumerator en, ref com.alvoria.anno.integration.StringVO target) {
			// List<T>.Enumerator is a struct, and the ref parameter makes MoveNext move the
			// caller's own enumerator; without ref, only a copy would advance, the caller would
			// never move on and the loop would not end. MoveNext throws InvalidOperationException
			// if the list changed after the enumerator was made.
			bool ret = en.MoveNext();
			// Current is read only after a successful MoveNext, because before the first advance
			// or past the end it holds no list element.
			if (ret) {
				// At run time the cast throws InvalidCastException if the element is not of the
				// target type.
				target = (com.alvoria.anno.integration.StringVO)en.Current;
			}
			// An empty list returns false on the first call and leaves target exactly as the
			// caller set it.
			return ret;
		}
		/// <summary>
		/// Building elements need no cast, so this form cannot fail on element type and target
		/// simply takes Current.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.go.Building>.Enumerator en, ref com.alvoria.anno.go.Building target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Current is cast to BuildingGVO, and an element of another type makes the call throw
		/// InvalidCastException before target changes.
		/// </summary>
		public static bool GetValueFromEnumerator(ref ValuesEnumerator<object> en, ref com.alvoria.anno.clientlogic.BuildingGVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.clientlogic.BuildingGVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// This form shares its enumerator type with the BuildingGVO form; only the declared type
		/// of the caller's target variable, which a ref argument must match exactly, decides which
		/// of the two runs.
		/// </summary>
		public static bool GetValueFromEnumerator(ref ValuesEnumerator<object> en, ref com.alvoria.anno.go.Building target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.go.Building)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Building definitions come from a typed list, so each step copies Current straight into
		/// target.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.building.BuildingDefinitionVO>.Enumerator en, ref com.alvoria.anno.building.BuildingDefinitionVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Steps through GOSet elements without a cast, and an empty list returns false on the
		/// first call.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.go.sets.GOSet>.Enumerator en, ref com.alvoria.anno.go.sets.GOSet target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// The same typed step for GOSetItem lists, where target holds the last item once false is
		/// returned.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.go.sets.GOSetItem>.Enumerator en, ref com.alvoria.anno.go.sets.GOSetItem target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Sprite library containers come from a typed list, so target is assigned with no
		/// conversion.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.go.GOSpriteLibContainer>.Enumerator en, ref com.alvoria.anno.go.GOSpriteLibContainer target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Reads AvatarPartGVO from a ValuesEnumerator&lt;object&gt;, so the cast is checked at run
		/// time on each element.
		/// </summary>
		public static bool GetValueFromEnumerator(ref ValuesEnumerator<object> en, ref com.alvoria.anno.gui.model.vo.AvatarPartGVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.gui.model.vo.AvatarPartGVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// A second AvatarPartGVO form for a List&lt;object&gt; enumerator, with the same cast and
		/// the same InvalidCastException on an element of another type.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<object>.Enumerator en, ref com.alvoria.anno.gui.model.vo.AvatarPartGVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.gui.model.vo.AvatarPartGVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Avatar layers arrive as plain objects and are cast to AvatarLayerGVO one at a time.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<object>.Enumerator en, ref com.alvoria.anno.gui.model.vo.AvatarLayerGVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.gui.model.vo.AvatarLayerGVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// A typed AvatarItemVO step, where changing the list between calls makes MoveNext throw
		/// InvalidOperationException.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.avatar.AvatarItemVO>.Enumerator en, ref com.alvoria.anno.avatar.AvatarItemVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Ship direction definitions are read straight from their typed list in list order.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.ship.ShipDirectionDefinitionVO>.Enumerator en, ref com.alvoria.anno.ship.ShipDirectionDefinitionVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// A typed step over ship layer entries, where false leaves target on the final entry.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.ship.ShipLayerEntryDefinitionVO>.Enumerator en, ref com.alvoria.anno.ship.ShipLayerEntryDefinitionVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// ComponentVO elements go into a ComponentVO target with no cast; several other overloads
		/// read this same list type and narrow each element to a more specific type, so the
		/// caller's target variable decides which check runs.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.component.ComponentVO>.Enumerator en, ref com.alvoria.anno.component.ComponentVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// A plain BlockVO step, while the ExtendedBlockVO form shares this enumerator type.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.map.BlockVO>.Enumerator en, ref com.alvoria.anno.map.BlockVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Narrows BlockVO elements to ExtendedBlockVO, so a list holding any element that is not
		/// an ExtendedBlockVO throws InvalidCastException when the loop reaches it.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.map.BlockVO>.Enumerator en, ref com.alvoria.anno.map.ExtendedBlockVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				// The cast runs before the assignment, so a failed cast leaves target holding the
				// previous block.
				target = (com.alvoria.anno.map.ExtendedBlockVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Casts each ComponentVO to RunningItemDescriptionVO, and any other component kind in the
		/// list ends the loop with an InvalidCastException.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.component.ComponentVO>.Enumerator en, ref com.alvoria.anno.item.RunningItemDescriptionVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.item.RunningItemDescriptionVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// No cast is written here because a ComponentVO assigns to a VODynamicType target
		/// directly, so this form accepts every element of the list.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.component.ComponentVO>.Enumerator en, ref com.alvoria.anno.VODynamicType target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Advisor definitions come from a typed list and need no conversion.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.advisor.AdvisorDefinition>.Enumerator en, ref com.alvoria.anno.advisor.AdvisorDefinition target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// A typed step for advisor position definitions, read in list order.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.advisor.AdvisorPositionDefinition>.Enumerator en, ref com.alvoria.anno.advisor.AdvisorPositionDefinition target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// CustomXML elements pass straight through, and an empty list yields false at once.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.nlib.CustomXML>.Enumerator en, ref com.alvoria.anno.nlib.CustomXML target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// The typed form for consumption definitions, while a ValuesEnumerator form further down
		/// casts the same type from objects.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.consumption.PopulationConsumptionDefinitionVO>.Enumerator en, ref com.alvoria.anno.consumption.PopulationConsumptionDefinitionVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Cost entries are read one per call from their typed list.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.cost.CostEntryVO>.Enumerator en, ref com.alvoria.anno.cost.CostEntryVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Reads CostGVO from a List&lt;object&gt;, so each element is cast, unlike the typed
		/// CostGVO form that follows.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<object>.Enumerator en, ref com.alvoria.anno.gui.view.game.vo.CostGVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.gui.view.game.vo.CostGVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// A typed CostGVO list needs no cast, so this form cannot fail on element type.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.gui.view.game.vo.CostGVO>.Enumerator en, ref com.alvoria.anno.gui.view.game.vo.CostGVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Exploration step definitions are read in list order without conversion.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.map.ExplorationStepDefinitionVO>.Enumerator en, ref com.alvoria.anno.map.ExplorationStepDefinitionVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// A typed step over client scoring entries, with no cast.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.scoring.ClientScoringEntryVO>.Enumerator en, ref com.alvoria.anno.scoring.ClientScoringEntryVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Item parameters are read straight from their typed list.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.item.ItemParameterVO>.Enumerator en, ref com.alvoria.anno.item.ItemParameterVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Wally elements need no cast, and target takes each one in turn.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.wally.Wally>.Enumerator en, ref com.alvoria.anno.wally.Wally target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Trade info entries step through without conversion, and false leaves the last entry in
		/// target.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.trade.TradeInfoVO>.Enumerator en, ref com.alvoria.anno.trade.TradeInfoVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Objects are cast to ShopItemGVO one element at a time, and a wrong element type throws
		/// before target is written.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<object>.Enumerator en, ref com.alvoria.anno.gui.model.vo.ShopItemGVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.gui.model.vo.ShopItemGVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// A typed step for FakeLogisticEntry elements, with no cast.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.clientlogic.FakeLogisticEntry>.Enumerator en, ref com.alvoria.anno.clientlogic.FakeLogisticEntry target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Pier elements are assigned directly from their typed list.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.pier.Pier>.Enumerator en, ref com.alvoria.anno.pier.Pier target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// FakePierEntry is written without a namespace, unlike the other game types here, and its
		/// elements pass through uncast.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<FakePierEntry>.Enumerator en, ref FakePierEntry target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// A typed ShipVO list, while the next form reads ShipVO from a ComponentVO list instead.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.ship.ShipVO>.Enumerator en, ref com.alvoria.anno.ship.ShipVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Narrows components to ShipVO, so only a list whose elements are all ships finishes
		/// without InvalidCastException.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.component.ComponentVO>.Enumerator en, ref com.alvoria.anno.ship.ShipVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.ship.ShipVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Ship game objects step through without a cast.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.go.Ship>.Enumerator en, ref com.alvoria.anno.go.Ship target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// FreeLandscape objects are read straight from their typed list.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.go.FreeLandscape>.Enumerator en, ref com.alvoria.anno.go.FreeLandscape target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// A typed step for FreeLandscapeVO elements, with no cast.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.map.FreeLandscapeVO>.Enumerator en, ref com.alvoria.anno.map.FreeLandscapeVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Landscape definitions pass through without conversion.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.landscape.LandscapeDefinitionVO>.Enumerator en, ref com.alvoria.anno.landscape.LandscapeDefinitionVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// A typed step over intermediate definitions, with no cast.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.population.IntermediateDefinitionVO>.Enumerator en, ref com.alvoria.anno.population.IntermediateDefinitionVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Need definitions are read one per call, in list order.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.consumption.NeedDefinitionVO>.Enumerator en, ref com.alvoria.anno.consumption.NeedDefinitionVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// AITradeDefinitionVO elements, which add nothing to their base class, pass through
		/// uncast.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.trade.AITradeDefinitionVO>.Enumerator en, ref com.alvoria.anno.trade.AITradeDefinitionVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Objects are cast to TradeItemGVO one at a time, and an element of another type throws
		/// InvalidCastException.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<object>.Enumerator en, ref com.alvoria.anno.gui.model.vo.TradeItemGVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.gui.model.vo.TradeItemGVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// HarbourSlotGVO is cast from each plain object.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<object>.Enumerator en, ref com.alvoria.anno.gui.view.game.vo.HarbourSlotGVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.gui.view.game.vo.HarbourSlotGVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// ShipGVO is cast from a List&lt;object&gt;, one element per call.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<object>.Enumerator en, ref com.alvoria.anno.gui.view.game.vo.ShipGVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.gui.view.game.vo.ShipGVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Influence cache entries step through without conversion.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.influencearea.InfluenceCacheEntryVO>.Enumerator en, ref com.alvoria.anno.influencearea.InfluenceCacheEntryVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// A typed step for InfoLayerVO elements, with no cast.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.zone.InfoLayerVO>.Enumerator en, ref com.alvoria.anno.zone.InfoLayerVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// GoodVO elements are assigned directly to target.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.good.GoodVO>.Enumerator en, ref com.alvoria.anno.good.GoodVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// CategoryRefVO, an empty subclass of its base, comes from a typed list with no cast.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.shop.CategoryRefVO>.Enumerator en, ref com.alvoria.anno.shop.CategoryRefVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// ShopCategoryGVO is cast from each plain object.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<object>.Enumerator en, ref com.alvoria.anno.gui.model.vo.ShopCategoryGVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.gui.model.vo.ShopCategoryGVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Shop items arrive in typed form, so no conversion is needed.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.shop.ShopItemVO>.Enumerator en, ref com.alvoria.anno.shop.ShopItemVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// ShopBannerVO elements pass through unchanged, and a caller can then call convertToGVO on
		/// each one to build a Banner.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.shop.ShopBannerVO>.Enumerator en, ref com.alvoria.anno.shop.ShopBannerVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// A typed ItemDescriptionVO list, while two more overloads read the same type from other
		/// enumerators with a cast.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.item.ItemDescriptionVO>.Enumerator en, ref com.alvoria.anno.item.ItemDescriptionVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Avatar part definitions step through without a cast.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.avatar.AvatarPartDefinitionVO>.Enumerator en, ref com.alvoria.anno.avatar.AvatarPartDefinitionVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// AvatarCategoryGVO is cast from each plain object.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<object>.Enumerator en, ref com.alvoria.anno.gui.model.vo.AvatarCategoryGVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.gui.model.vo.AvatarCategoryGVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// DynamicAdvisorGVO is cast one element per call, and false leaves the last advisor in
		/// target.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<object>.Enumerator en, ref com.alvoria.anno.gui.view.game.vo.DynamicAdvisorGVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.gui.view.game.vo.DynamicAdvisorGVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// TaskDefinitionVO, an empty subclass of its base, is read straight from its list.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.task.TaskDefinitionVO>.Enumerator en, ref com.alvoria.anno.task.TaskDefinitionVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Cost containers with buyout come typed, so no conversion is needed.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.cost.CostContainerWithBuyoutVO>.Enumerator en, ref com.alvoria.anno.cost.CostContainerWithBuyoutVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Server messages are read in list order without a cast.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.communication.ServerMessageVO>.Enumerator en, ref com.alvoria.anno.communication.ServerMessageVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// A typed step over server responses, with no cast.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.communication.ServerResponseVO>.Enumerator en, ref com.alvoria.anno.communication.ServerResponseVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// GuildGVO is cast from each plain object.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<object>.Enumerator en, ref com.alvoria.anno.gui.model.vo.GuildGVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.gui.model.vo.GuildGVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Guild overview entries step through without conversion.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.guild.GuildOverviewEntryVO>.Enumerator en, ref com.alvoria.anno.guild.GuildOverviewEntryVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// AnnoGuildPermission elements are assigned as they are, with no cast.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.guild.AnnoGuildPermission>.Enumerator en, ref com.alvoria.anno.guild.AnnoGuildPermission target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// GuildMemberSlotGVO is cast from a List&lt;object&gt;, one element per call.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<object>.Enumerator en, ref com.alvoria.anno.gui.model.vo.GuildMemberSlotGVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.gui.model.vo.GuildMemberSlotGVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// QuestGVO is cast from each plain object.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<object>.Enumerator en, ref com.alvoria.anno.gui.model.vo.QuestGVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.gui.model.vo.QuestGVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// QuestConditionVO is cast from plain objects, and one wrong element stops the loop with
		/// InvalidCastException.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<object>.Enumerator en, ref com.alvoria.anno.gui.model.vo.QuestConditionVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.gui.model.vo.QuestConditionVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// SectorGVO is cast one element per call.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<object>.Enumerator en, ref com.alvoria.anno.gui.view.game.vo.SectorGVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.gui.view.game.vo.SectorGVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// SectorPrerequisiteGVO is cast from each plain object.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<object>.Enumerator en, ref com.alvoria.anno.gui.view.game.vo.SectorPrerequisiteGVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.gui.view.game.vo.SectorPrerequisiteGVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Island generation items step through uncast.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.island.IslandGenerationItemVO>.Enumerator en, ref com.alvoria.anno.island.IslandGenerationItemVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Production items are read straight from their typed list.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.itemproduction.ProductionItemVO>.Enumerator en, ref com.alvoria.anno.itemproduction.ProductionItemVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Components are narrowed to InhabitantVO, so every element must be one for the loop to
		/// finish.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.component.ComponentVO>.Enumerator en, ref com.alvoria.anno.population.InhabitantVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.population.InhabitantVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Components are narrowed to PopulationVO, with the same run-time check on each element.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.component.ComponentVO>.Enumerator en, ref com.alvoria.anno.population.PopulationVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.population.PopulationVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// FertilityType elements are assigned directly to target.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.island.FertilityType>.Enumerator en, ref com.alvoria.anno.island.FertilityType target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// IslandGVO is cast from each plain object.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<object>.Enumerator en, ref com.alvoria.anno.gui.model.vo.IslandGVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.gui.model.vo.IslandGVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Pending island deposits come typed, so no conversion is needed.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.island.PendingIslandDepositVO>.Enumerator en, ref com.alvoria.anno.island.PendingIslandDepositVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Components are narrowed to BuildingVO, and a component that is not a BuildingVO throws
		/// InvalidCastException.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.component.ComponentVO>.Enumerator en, ref com.alvoria.anno.building.BuildingVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.building.BuildingVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// MarketHouseItemGVO is cast from each plain object.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<object>.Enumerator en, ref com.alvoria.anno.gui.model.vo.MarketHouseItemGVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.gui.model.vo.MarketHouseItemGVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// ItemGVO is cast from a List&lt;object&gt;, one element per call.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<object>.Enumerator en, ref com.alvoria.anno.gui.view.game.vo.ItemGVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.gui.view.game.vo.ItemGVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// GameCheats elements step through uncast.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.cheat.GameCheats>.Enumerator en, ref com.alvoria.anno.cheat.GameCheats target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Complex map entries are read straight from their typed list.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.map.ComplexVO>.Enumerator en, ref com.alvoria.anno.map.ComplexVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// ComplexGO game objects step through without a cast.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.go.ComplexGO>.Enumerator en, ref com.alvoria.anno.go.ComplexGO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Action advisor definitions come typed, so no conversion is needed.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.advisor.ActionAdvisorDefinition>.Enumerator en, ref com.alvoria.anno.advisor.ActionAdvisorDefinition target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Highlight definition elements are read in list order.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.highlightSystem.HighlightDefinitionElement>.Enumerator en, ref com.alvoria.anno.highlightSystem.HighlightDefinitionElement target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Area definitions step through uncast.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.influencearea.AreaDefinitionVO>.Enumerator en, ref com.alvoria.anno.influencearea.AreaDefinitionVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Upgrade entries are assigned directly to target.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.building.UpgradeVO>.Enumerator en, ref com.alvoria.anno.building.UpgradeVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Action value sets step through without conversion.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.item.ActionValuesVO>.Enumerator en, ref com.alvoria.anno.item.ActionValuesVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Upgrade modifiers are read straight from their typed list.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.building.UpgradeModifierVO>.Enumerator en, ref com.alvoria.anno.building.UpgradeModifierVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// IslandInfoLayersVisibilityRights elements are assigned as they are.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.island.IslandInfoLayersVisibilityRights>.Enumerator en, ref com.alvoria.anno.island.IslandInfoLayersVisibilityRights target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// InfoLayerType elements step through without a cast.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.zone.InfoLayerType>.Enumerator en, ref com.alvoria.anno.zone.InfoLayerType target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// QuestCategoryGVO is cast from each plain object.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<object>.Enumerator en, ref com.alvoria.anno.gui.model.vo.QuestCategoryGVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.gui.model.vo.QuestCategoryGVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// GoodConsumptionStatisticGVO is cast one element per call.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<object>.Enumerator en, ref com.alvoria.anno.gui.model.vo.GoodConsumptionStatisticGVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.gui.model.vo.GoodConsumptionStatisticGVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Components are narrowed to ItemDescriptionVO, the run-time-checked counterpart of the
		/// typed ItemDescriptionVO form.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.component.ComponentVO>.Enumerator en, ref com.alvoria.anno.item.ItemDescriptionVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.item.ItemDescriptionVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Foreign slot infos come typed, so no conversion is needed.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.zone.ForeignSlotInfoVO>.Enumerator en, ref com.alvoria.anno.zone.ForeignSlotInfoVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Components are narrowed to PopulationConsumptionVO at run time.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.component.ComponentVO>.Enumerator en, ref com.alvoria.anno.consumption.PopulationConsumptionVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.consumption.PopulationConsumptionVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Components are narrowed to NeedVO at run time.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.component.ComponentVO>.Enumerator en, ref com.alvoria.anno.consumption.NeedVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.consumption.NeedVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Components are narrowed to RunningQuestVO, and any other component kind throws
		/// InvalidCastException.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.component.ComponentVO>.Enumerator en, ref com.alvoria.anno.quest.RunningQuestVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.quest.RunningQuestVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Components are narrowed to LocationBehaviorVO at run time.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.component.ComponentVO>.Enumerator en, ref com.alvoria.anno.quest.behavior.LocationBehaviorVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.quest.behavior.LocationBehaviorVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Highlight definition chains step through uncast.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.highlightSystem.HighlightDefinitionChain>.Enumerator en, ref com.alvoria.anno.highlightSystem.HighlightDefinitionChain target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Components are narrowed to GenericCurrencyVO at run time.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.component.ComponentVO>.Enumerator en, ref com.alvoria.anno.genericcurrency.GenericCurrencyVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.genericcurrency.GenericCurrencyVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Highlight definition conditions are read in list order.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.highlightSystem.HighlightDefinitionCondition>.Enumerator en, ref com.alvoria.anno.highlightSystem.HighlightDefinitionCondition target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Components are narrowed to GoodStatisticIntervalVO; since that type is a class, a null
		/// element casts to null and reaches target without an exception.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.component.ComponentVO>.Enumerator en, ref com.alvoria.anno.statistic.GoodStatisticIntervalVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.statistic.GoodStatisticIntervalVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Components are narrowed to LeafVO, while the typed LeafVO form that follows needs no
		/// cast.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.component.ComponentVO>.Enumerator en, ref com.alvoria.anno.techtree.LeafVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.techtree.LeafVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// A typed LeafVO list whose elements are assigned as they are.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.techtree.LeafVO>.Enumerator en, ref com.alvoria.anno.techtree.LeafVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Trigger parameters step through without conversion.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.trigger.TriggerParameterVO>.Enumerator en, ref com.alvoria.anno.trigger.TriggerParameterVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// ShopOverlayDefinitionVO elements, an empty subclass of their base, pass through uncast.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.shop.ShopOverlayDefinitionVO>.Enumerator en, ref com.alvoria.anno.shop.ShopOverlayDefinitionVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Action entries are read straight from their typed list.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.item.ActionVO>.Enumerator en, ref com.alvoria.anno.item.ActionVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Shop category definitions come typed, so no conversion is needed.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.shop.ShopCategoryDefinitionVO>.Enumerator en, ref com.alvoria.anno.shop.ShopCategoryDefinitionVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Trigger definitions step through in list order.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.trigger.TriggerDefinitionVO>.Enumerator en, ref com.alvoria.anno.trigger.TriggerDefinitionVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Loot tables are assigned directly to target.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.loottable.LoottableVO>.Enumerator en, ref com.alvoria.anno.loottable.LoottableVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// A typed AnimationVO list, while a ValuesEnumerator&lt;string&gt; form further down casts
		/// to the same type.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.map.AnimationVO>.Enumerator en, ref com.alvoria.anno.map.AnimationVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// ItemVO elements step through uncast.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.item.ItemVO>.Enumerator en, ref com.alvoria.anno.item.ItemVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Residence StatGVO elements come from a typed list, so no cast is made.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.gui.bottomRightPanel.sections.buildingDetails.residence.model.vo.StatGVO>.Enumerator en, ref com.alvoria.anno.gui.bottomRightPanel.sections.buildingDetails.residence.model.vo.StatGVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// ChargeDefinitionVO, an empty subclass of its base, is read straight from its list.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.techtree.ChargeDefinitionVO>.Enumerator en, ref com.alvoria.anno.techtree.ChargeDefinitionVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Client guild members step through without conversion.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.guild.ClientGuildMemberVO>.Enumerator en, ref com.alvoria.anno.guild.ClientGuildMemberVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// HelpTextGVO is cast from each plain object.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<object>.Enumerator en, ref com.alvoria.anno.gui.view.game.vo.HelpTextGVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.gui.view.game.vo.HelpTextGVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// TechTreeGVO is cast one element per call.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<object>.Enumerator en, ref com.alvoria.anno.gui.view.game.vo.TechTreeGVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.gui.view.game.vo.TechTreeGVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// TechItemGVO is cast from each plain object.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<object>.Enumerator en, ref com.alvoria.anno.gui.view.game.vo.TechItemGVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.gui.view.game.vo.TechItemGVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Animation frame counters are assigned as they are.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<com.alvoria.anno.map.animation.AnimationFrameCounter>.Enumerator en, ref com.alvoria.anno.map.animation.AnimationFrameCounter target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// From here on every enumerator is a ValuesEnumerator; in this form each element is cast
		/// to AreaCategoryDefinitionVO.
		/// </summary>
		public static bool GetValueFromEnumerator(ref ValuesEnumerator<object> en, ref com.alvoria.anno.influencearea.AreaCategoryDefinitionVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.influencearea.AreaCategoryDefinitionVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// PopulationDefinitionVO is cast from each enumerated object.
		/// </summary>
		public static bool GetValueFromEnumerator(ref ValuesEnumerator<object> en, ref com.alvoria.anno.population.PopulationDefinitionVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.population.PopulationDefinitionVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// GoodDefinitionVO is cast one element per call, and false leaves target unchanged.
		/// </summary>
		public static bool GetValueFromEnumerator(ref ValuesEnumerator<object> en, ref com.alvoria.anno.good.GoodDefinitionVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.good.GoodDefinitionVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// The third ItemDescriptionVO form takes a ValuesEnumerator&lt;string&gt;, and its Current
		/// is cast to ItemDescriptionVO.
		/// </summary>
		public static bool GetValueFromEnumerator(ref ValuesEnumerator<string> en, ref com.alvoria.anno.item.ItemDescriptionVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.item.ItemDescriptionVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// The third Building form is for a ValuesEnumerator&lt;string&gt;, and the type of the
		/// caller's enumerator variable selects it.
		/// </summary>
		public static bool GetValueFromEnumerator(ref ValuesEnumerator<string> en, ref com.alvoria.anno.go.Building target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.go.Building)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// AnimationVO is read through a ValuesEnumerator&lt;string&gt;, with a cast on each
		/// element.
		/// </summary>
		public static bool GetValueFromEnumerator(ref ValuesEnumerator<string> en, ref com.alvoria.anno.map.AnimationVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.map.AnimationVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// AvatarCategoryVO is cast from each enumerated object.
		/// </summary>
		public static bool GetValueFromEnumerator(ref ValuesEnumerator<object> en, ref com.alvoria.anno.avatar.AvatarCategoryVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.avatar.AvatarCategoryVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// The object form for PopulationConsumptionDefinitionVO, checked at run time, unlike the
		/// typed list form.
		/// </summary>
		public static bool GetValueFromEnumerator(ref ValuesEnumerator<object> en, ref com.alvoria.anno.consumption.PopulationConsumptionDefinitionVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.consumption.PopulationConsumptionDefinitionVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// ShipDefinitionVO is cast one element per call.
		/// </summary>
		public static bool GetValueFromEnumerator(ref ValuesEnumerator<object> en, ref com.alvoria.anno.ship.ShipDefinitionVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.ship.ShipDefinitionVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// StreetDefinitionVO is a class, so a null value casts to null, while a value of any other
		/// type throws InvalidCastException.
		/// </summary>
		public static bool GetValueFromEnumerator(ref ValuesEnumerator<object> en, ref com.alvoria.anno.street.StreetDefinitionVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.street.StreetDefinitionVO)en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Each enumerated object is cast to ComponentVO; as in every cast form, an exception
		/// leaves target holding the previous element.
		/// </summary>
		public static bool GetValueFromEnumerator(ref ValuesEnumerator<object> en, ref com.alvoria.anno.component.ComponentVO target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (com.alvoria.anno.component.ComponentVO)en.Current;
			}
			return ret;
		}
	}
}
