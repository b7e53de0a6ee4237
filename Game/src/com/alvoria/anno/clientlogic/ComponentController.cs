using System.Collections.Generic;
using com.alvoria.anno.communication;
using com.alvoria.anno.component;
using com.alvoria.anno.components;
using com.alvoria.anno.island;
using com.alvoria.anno.item;
using com.alvoria.anno.population;
using com.alvoria.anno.quest;

namespace com.alvoria.anno.clientlogic
{
	/// <summary>
	/// The client's copy of one set of server components: the zone's (global.ui
	/// .mComponentController_Zone) or the visible island's (global.ui.mComponentController).
	/// Components are kept by entity number and, in arrival order, by type. Removals are passed to
	/// the ComponentEventExecutor at once for each component and once per type, when
	/// fireOnComponentTypeRemoveMessages is called after a batch.
	/// </summary>
	public class ComponentController : flash.Object
	{
		private com.alvoria.anno.map.GeneralInterface mGeneralInterface;

		private readonly Dictionary<int, ComponentVO> mComponentsByEntityNr = new Dictionary<int, ComponentVO>();
		private readonly Dictionary<int, List<ComponentVO>> mComponentsByType = new Dictionary<int, List<ComponentVO>>();
		/// <summary>
		/// Types that lost a component since the last fireOnComponentTypeRemoveMessages, in the
		/// order they first lost one.
		/// </summary>
		private readonly List<ComponentTypes> mRemovedTypes = new List<ComponentTypes>();

		public ComponentController(com.alvoria.anno.map.GeneralInterface _generalInterface)
		{
			mGeneralInterface = _generalInterface;
		}

		/// <summary>
		/// Replaces everything held by the given components.
		/// </summary>
		public virtual void createNewComponentListFromComponentList(flash.Vector<ComponentVO> _components)
		{
			clear();
			updateComponentListFromComponentDataList(_components, "new");
		}

		/// <summary>
		/// Adds the components, or replaces the one held under the same entity number; a replaced
		/// component keeps its place in its type's list.
		/// </summary>
		public virtual void updateComponentListFromComponentDataList(flash.Vector<ComponentVO> _components, string _debugName)
		{
			if (_components == null)
			{
				return;
			}
			foreach (ComponentVO component in _components)
			{
				if (component != null)
				{
					putComponent(component);
				}
			}
		}

		private void putComponent(ComponentVO _component)
		{
			ComponentVO existing;
			if (mComponentsByEntityNr.TryGetValue(_component.entityNr, out existing))
			{
				List<ComponentVO> existingList = getTypeList(existing.componentId, false);
				int index = existingList == null ? -1 : existingList.IndexOf(existing);
				if (index >= 0 && existing.componentId.Equals(_component.componentId))
				{
					existingList[index] = _component;
					mComponentsByEntityNr[_component.entityNr] = _component;
					return;
				}
				if (index >= 0)
				{
					existingList.RemoveAt(index);
				}
			}
			mComponentsByEntityNr[_component.entityNr] = _component;
			getTypeList(_component.componentId, true).Add(_component);
		}

		private List<ComponentVO> getTypeList(ComponentTypes _type, bool _create)
		{
			List<ComponentVO> list;
			int key = _type == null ? -1 : _type.ordinal;
			if (!mComponentsByType.TryGetValue(key, out list) && _create)
			{
				list = new List<ComponentVO>();
				mComponentsByType[key] = list;
			}
			return list;
		}

		/// <summary>
		/// Removes the component with the entity number and tells the event executor about it. An
		/// unknown entity number is ignored.
		/// </summary>
		public virtual void removeEntityNr(bool _zoneComponent, int _entityNr, string _debugName)
		{
			ComponentVO component;
			if (!mComponentsByEntityNr.TryGetValue(_entityNr, out component))
			{
				return;
			}
			mComponentsByEntityNr.Remove(_entityNr);
			List<ComponentVO> list = getTypeList(component.componentId, false);
			if (list != null)
			{
				list.Remove(component);
			}
			if (!mRemovedTypes.Contains(component.componentId))
			{
				mRemovedTypes.Add(component.componentId);
			}
			mGeneralInterface.mComponentEventExecutor.executeDeleteEvent(_zoneComponent, component);
		}

		/// <summary>
		/// Tells the event executor once about each type that lost components since the last call.
		/// </summary>
		public virtual void fireOnComponentTypeRemoveMessages(bool _zoneComponent)
		{
			ComponentTypes[] removedTypes = mRemovedTypes.ToArray();
			mRemovedTypes.Clear();
			foreach (ComponentTypes type in removedTypes)
			{
				mGeneralInterface.mComponentEventExecutor.onComponentTypeDelete(_zoneComponent, type);
			}
		}

		public virtual void clear()
		{
			mComponentsByEntityNr.Clear();
			mComponentsByType.Clear();
			mRemovedTypes.Clear();
		}

		public virtual ComponentVO getComponentDataForEntityNr(int _entityNr)
		{
			ComponentVO component;
			mComponentsByEntityNr.TryGetValue(_entityNr, out component);
			return component;
		}

		/// <summary>
		/// A new list of the components of the type, in arrival order; empty when there are none.
		/// </summary>
		public virtual flash.Vector<ComponentVO> getComponentDataList(ComponentTypes _type)
		{
			flash.Vector<ComponentVO> result = new flash.Vector<ComponentVO>();
			List<ComponentVO> list = getTypeList(_type, false);
			if (list != null)
			{
				foreach (ComponentVO component in list)
				{
					result.push(component);
				}
			}
			return result;
		}

		public virtual ComponentVO getFirstComponentData(ComponentTypes _type)
		{
			List<ComponentVO> list = getTypeList(_type, false);
			return list == null || list.Count == 0 ? null : list[0];
		}

		public virtual ComponentVO getFirstComponentUsingComponentId(ComponentTypes _type)
		{
			return getFirstComponentData(_type);
		}

		/// <summary>
		/// The components of the type whose parent is the entity.
		/// </summary>
		public virtual flash.Vector<ComponentVO> getChildren(ComponentTypes _type, int _parentEntityNr)
		{
			flash.Vector<ComponentVO> result = new flash.Vector<ComponentVO>();
			List<ComponentVO> list = getTypeList(_type, false);
			if (list != null)
			{
				foreach (ComponentVO component in list)
				{
					if (component.parentEntityNr == _parentEntityNr)
					{
						result.push(component);
					}
				}
			}
			return result;
		}

		public virtual ComponentVO getChild(ComponentTypes _type, int _parentEntityNr)
		{
			List<ComponentVO> list = getTypeList(_type, false);
			if (list != null)
			{
				foreach (ComponentVO component in list)
				{
					if (component.parentEntityNr == _parentEntityNr)
					{
						return component;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// The first component of the type whose name is the given one. What names a component
		/// depends on its type: an achievement or a quest pool by its name, an island overview by
		/// its island id, a population by its civilization level, a limited item by its item
		/// definition id.
		/// </summary>
		public virtual ComponentVO getComponentDataForName(ComponentTypes _type, string _name)
		{
			List<ComponentVO> list = getTypeList(_type, false);
			if (list == null || _name == null)
			{
				return null;
			}
			foreach (ComponentVO component in list)
			{
				if (_name == getComponentName(component))
				{
					return component;
				}
			}
			return null;
		}

		private static string getComponentName(ComponentVO _component)
		{
			com.alvoria.anno.achievement.AchievementVO achievement = _component as com.alvoria.anno.achievement.AchievementVO;
			if (achievement != null)
			{
				return achievement.name;
			}
			IslandOverviewVO islandOverview = _component as IslandOverviewVO;
			if (islandOverview != null)
			{
				return islandOverview.islandID.ToString();
			}
			PopulationVO population = _component as PopulationVO;
			if (population != null)
			{
				return population.civLevel.ToString();
			}
			LimitedItemVO limitedItem = _component as LimitedItemVO;
			if (limitedItem != null)
			{
				return limitedItem.itemDefinitionId.ToString();
			}
			RunningPoolVO pool = _component as RunningPoolVO;
			if (pool != null && pool.definition != null)
			{
				return pool.definition.name;
			}
			return null;
		}

		/// <summary>
		/// Entity number, type and version of every component held, for a resync with the server.
		/// </summary>
		public virtual flash.Vector<ComponentState> getComponentStates()
		{
			flash.Vector<ComponentState> states = new flash.Vector<ComponentState>();
			foreach (ComponentVO component in mComponentsByEntityNr.Values)
			{
				ComponentState state = new ComponentState();
				state.entityId = component.entityNr;
				state.componentType = component.componentId;
				state.version = component.version;
				states.push(state);
			}
			return states;
		}
	}
}
