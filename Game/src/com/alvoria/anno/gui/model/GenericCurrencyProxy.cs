/*
 * Looks up the current amount of a named generic currency among the zone's `GENERIC_CURRENCY`
 * components, with a static instance set by the constructor for global access.
 */
using com.alvoria.anno.components;
using com.alvoria.anno.component;
using com.alvoria.anno.genericcurrency;
using flash;
using PureMVC.Patterns;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.alvoria.anno.gui.model
{
	public class GenericCurrencyProxy : Proxy
	{
		public new const string NAME = "GenericCurrencyProxy";
		private static GenericCurrencyProxy mInstance;

		
		public GenericCurrencyProxy() : base(NAME)
		{
			mInstance = this;
		}
		
		public static GenericCurrencyProxy getInstance()
		{
			return mInstance;
		}

		
		/// <summary>
		/// Returns the amount of the first component whose name matches. With no match, or no
		/// components at all, it returns 0, the same as an empty balance.
		/// </summary>
		public virtual double getGenericCurrencyAmount(string currencyName)
		{
			Vector<ComponentVO> componentList = null;
			GenericCurrencyVO currencyVO = null;
			componentList = @global.ui.mComponentController_Zone.getComponentDataList(ComponentTypes.GENERIC_CURRENCY);
			List<ComponentVO>.Enumerator enumerator = flash.Object.GetForEachEnumerator<ComponentVO>(componentList);
			while (flash.Object.GetValueFromEnumerator(ref enumerator, ref currencyVO))
			{
				if (currencyVO.name == currencyName)
				{
					return currencyVO.amount;
				}
			}
			return 0;
		}
	}
}
