/*
 * Builds and reads item instances whose parameters override defaults held in an item definition
 * looked up through GameSettingsVO. The two factories create an instance from a definition name or
 * id, copying its id and premium flag and caching the definition. getItemDefinition loads the
 * definition by itemDefinitionId when nothing is cached yet. getParameter looks in the instance's
 * own list before falling back to the definition, and the string builders and getValue all resolve
 * through it.
 */
using com.alvoria.anno.gameobjects;



namespace com.alvoria.anno.item
{
	public class ItemDataVO : BaseItemDataVO
	{
		/// <summary>
		/// Cached definition; stays null after the plain constructor until getItemDefinition
		/// fetches it by itemDefinitionId.
		/// </summary>
		private  ItemDefinitionVO mItemDefinition;
		
		public ItemDataVO() : base()
		{
		}
		
		
		public static  ItemDataVO createNewItemDataVOFromName(string itemDefinitionName)
		{
			ItemDataVO itemdata = null;
			ItemDefinitionVO itemDefinition = null;
			
			itemdata = new ItemDataVO();
			itemDefinition = GameSettingsVO.getItemDefinitionVOFromName(itemDefinitionName);
			itemdata.itemDefinitionId = itemDefinition.id;
			itemdata.mItemDefinition = itemDefinition;
			itemdata.premium = itemDefinition.premium;
			
			return itemdata;
		}
		
		
		public static  ItemDataVO createNewItemDataVOFromId(int itemDefinitionID)
		{
			ItemDataVO itemdata = null;
			ItemDefinitionVO itemDefinition = null;
			
			itemdata = new ItemDataVO();
			itemDefinition = GameSettingsVO.getItemDefinitionVOFromId(itemDefinitionID);
			itemdata.itemDefinitionId = itemDefinition.id;
			itemdata.mItemDefinition = itemDefinition;
			itemdata.premium = itemDefinition.premium;
			
			return itemdata;
		}
		
		
		public virtual string getDisplayName()
		{
			return getParameter("displayName");
		}
		
		public virtual string getDisplayIcon()
		{
			return getParameter("displayIcon");
		}
		
		public virtual ItemDefinitionVO getItemDefinition()
		{
			if (mItemDefinition == null)
			{
				mItemDefinition = GameSettingsVO.getItemDefinitionVOFromId(itemDefinitionId);
			}
			
			return mItemDefinition;
		}
		
		/// <summary>
		/// Joins only the instance's own parameters, in list order and without definition defaults,
		/// e.g. a=1 and b=2 give "a=1:b=2"; an empty list gives an empty string.
		/// </summary>
		public virtual string getParameterString()
		{
			string parameterString = null;
			
			parameterString = string.Empty;
			
			foreach (ItemParameterVO itemParameter in this.parameter)
			{
				if (parameterString.Length > 0)
				{
					// use ':' as delimiter here. The server expects ':'
					parameterString += ":";
				}
				
				parameterString += itemParameter.name + "=" + itemParameter.value;
			}
			
			return parameterString;
		}
		
		/// <summary>
		/// Walks the definition's parameters from index 1 upward until findParameterByIndex returns
		/// null, so a missing index ends the walk. Each value is resolved through getParameter;
		/// names are left out, e.g. values "5" and "x" give "5:x".
		/// </summary>
		public virtual string getParameterIndexString()
		{
			ItemDefinitionVO itemDefinition = null;
			int index = 0;
			
			
			string parameterString = null;
			ActionValuesVO parameter = null;
			string parameterValue = "";
			
			itemDefinition = getItemDefinition();
			index = 1;
			parameterString = string.Empty;

			while (true)
			{
				parameter = itemDefinition.findParameterByIndex(index);
				if (parameter == null)
				{
					break;
				}
				
				if (parameterString.Length > 0)
				{
					// use ':' as delimiter here. The server expects ':'
					parameterString += ":";
				}
				
				parameterValue = this.getParameter(parameter.parameter);
				parameterString += parameterValue;
				
				index++;
			}
			return parameterString;
		}
		
		/// <summary>
		/// The definition name comes first, then any instance parameters, e.g. "name:a=1:b=2"; with
		/// no instance parameters it is just the name.
		/// </summary>
		public virtual string getCompleteContentString()
		{
			string contentString = null;
			string parameterString = null;
			
			contentString = string.Empty;
			
			contentString += this.getItemDefinition().name;
			
			// add content
			parameterString = this.getParameterString();
			
			if (parameterString.Length > 0)
			{
				// use ':' as delimiter here. The server expects ':'
				contentString += ":" + parameterString;
			}
			
			return contentString;
		}
		
		/// <summary>
		/// The first matching instance parameter wins; the definition default is used only when
		/// none matches.
		/// </summary>
		public virtual string getParameter(string _parameterName)
		{
			foreach (ItemParameterVO itemParameter in this.parameter)
			{
				if (itemParameter.name == _parameterName)
				{
					return itemParameter.value;
				}
			}
			
			return getItemDefinition().findDefaultParameterValue(_parameterName);
		}
		
		/// <summary>
		/// Returns the first action value with this name. If that value is tied to no parameter,
		/// its literal is used; otherwise the item's parameter is used, with the literal as
		/// fallback when the parameter is null. If no value has the name, it returns null.
		/// </summary>
		public virtual string getValue(ActionVO _action, string _valueName)
		{
			string valueString = null;
			
			foreach (ActionValuesVO value in _action.values)
			{
				if (value.name == _valueName)
				{
					if (value.parameter == null)
					{
						return value.value;
					}
					else
					{
						valueString = getParameter(value.parameter);
						if (valueString != null)
						{
							return valueString;
						}
						else
						{
							return value.value;
						}
					}
				}
			}
			
			return null;
		}
	}
}
