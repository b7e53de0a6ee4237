/*
 * Three shop category kinds with ordinals set in the static constructor: CATEGORY 0, SUBCATEGORY 1
 * and IAPCATEGORY 2. Equals compares ordinals.
 */
using System;

namespace com.alvoria.anno.shop
{
	public class ShopCategoryType : flash.Object, IEquatable<ShopCategoryType>
	{
		public static readonly ShopCategoryType IAPCATEGORY;
		public static readonly ShopCategoryType CATEGORY;
		public static readonly ShopCategoryType SUBCATEGORY;
		
		private int mOrdinal;
		
		static ShopCategoryType() {
			CATEGORY = new ShopCategoryType(0);
			SUBCATEGORY = new ShopCategoryType(1);
			IAPCATEGORY = new ShopCategoryType(2);
		}
		
		public ShopCategoryType (int _ordinal)
		{
			mOrdinal = _ordinal;
		}


		public bool Equals (ShopCategoryType other)
		{
			return ordinal() == other.ordinal();
		}
		
		/// <summary>
		/// Checks reference identity, so a separately constructed instance with ordinal 2 is not
		/// IAP, though Equals would match it.
		/// </summary>
		public bool isIAP(){
			return ReferenceEquals(this, IAPCATEGORY);
		}
		
		public virtual int ordinal(){
			return this.mOrdinal;
		}
	}
}
