/*
 * Holds four lists that make up shop content (banners, category definitions, overlay definitions
 * and shop items), writes them to and reads them from an AMF3 byte stream, compares them and
 * deep-copies them. writeExternal and readExternal share one layout. The lists go in a fixed
 * order, each as an int count. For each element the stream holds a null marker, a short class
 * identifier from the shared SerializationFactory, an optional component header, and then the
 * element's own fields. The setters reject null and return the instance cast to ShopContentVO.
 * duplicate builds a new ShopContentVO, deep-copies every list and then runs subclass hooks.
 */
using FluorineFx.AMF3;
using com.alvoria.anno.shop;
using System;
using String = System.String;
using System.Collections.Generic;
using com.alvoria.anno.serialization;
using com.alvoria.anno.component;
using flash;

namespace com.alvoria.anno.shop {
  /// <summary>
  /// The setters and duplicate cast to or build ShopContentVO, so instances used through those
  /// members must be ShopContentVO.
  /// </summary>
  public abstract class BaseShopContentVO : IExternalizable, Duplicable, VODynamicType {

    /// <summary>
    /// Set to true only on the copy made by duplicate(); isDuplicated reads it back.
    /// </summary>
    protected bool duplicated = false;
    
    /// <summary>
    /// Each list starts as an empty vector, so a new object serializes as four zero counts without
    /// any setter being called.
    /// </summary>
    private Vector<ShopBannerVO> _banners = new Vector<ShopBannerVO>();
    private Vector<ShopCategoryDefinitionVO> _categories = new Vector<ShopCategoryDefinitionVO>();
    private Vector<ShopOverlayDefinitionVO> _overlays = new Vector<ShopOverlayDefinitionVO>();
    private Vector<ShopItemVO> _shopItems = new Vector<ShopItemVO>();
    

    /// <summary>
    /// The write side uses this shared singleton to turn an element into a short identifier, and
    /// the read side turns that identifier back into an instance, so both ends depend on the same
    /// identifier table.
    /// </summary>
    protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory {
      get {
        return com.alvoria.anno.serialization.SerializationFactory.INSTANCE;
      }
    }
    

    /// <summary>
    /// Null throws ArgumentException. Otherwise the stored reference is replaced only when
    /// ListElementEquals reports different contents, so passing an equal list keeps the old
    /// instance and later edits to the argument are not seen. The cast on return throws
    /// InvalidCastException unless this instance is a ShopContentVO.
    /// </summary>
    public ShopContentVO setBanners(Vector<ShopBannerVO> _banners) {
      if(_banners == null) {
        throw new ArgumentException("banners cannot be null");
      }
      
      bool changed = false;
      
      if(this._banners == null) {
        if(_banners != null)
          this._banners = _banners;
      } else {
        if(changed || !SerializationUtils.ListElementEquals(this._banners, _banners)) {
          this._banners = _banners;
        }
      }
      
      return (ShopContentVO)this;
    }
    
    /// <summary>
    /// Assignment goes through setBanners, so assigning null through the property also throws.
    /// </summary>
    public Vector<ShopBannerVO> banners {
      get {
        return _banners;
      }
      set {
        setBanners(value);
      }
    }

    /// <summary>
    /// Follows the same null and replace-only-when-different rules as setBanners, applied to the
    /// category list.
    /// </summary>
    public ShopContentVO setCategories(Vector<ShopCategoryDefinitionVO> _categories) {
      if(_categories == null) {
        throw new ArgumentException("categories cannot be null");
      }
      
      bool changed = false;
      
      if(this._categories == null) {
        if(_categories != null)
          this._categories = _categories;
      } else {
        if(changed || !SerializationUtils.ListElementEquals(this._categories, _categories)) {
          this._categories = _categories;
        }
      }
      
      return (ShopContentVO)this;
    }
    
    public Vector<ShopCategoryDefinitionVO> categories {
      get {
        return _categories;
      }
      set {
        setCategories(value);
      }
    }

    /// <summary>
    /// Follows the same null and replace-only-when-different rules as setBanners, applied to the
    /// overlay list.
    /// </summary>
    public ShopContentVO setOverlays(Vector<ShopOverlayDefinitionVO> _overlays) {
      if(_overlays == null) {
        throw new ArgumentException("overlays cannot be null");
      }
      
      bool changed = false;
      
      if(this._overlays == null) {
        if(_overlays != null)
          this._overlays = _overlays;
      } else {
        if(changed || !SerializationUtils.ListElementEquals(this._overlays, _overlays)) {
          this._overlays = _overlays;
        }
      }
      
      return (ShopContentVO)this;
    }
    
    public Vector<ShopOverlayDefinitionVO> overlays {
      get {
        return _overlays;
      }
      set {
        setOverlays(value);
      }
    }

    /// <summary>
    /// Follows the same null and replace-only-when-different rules as setBanners, applied to the
    /// shop item list.
    /// </summary>
    public ShopContentVO setShopItems(Vector<ShopItemVO> _shopItems) {
      if(_shopItems == null) {
        throw new ArgumentException("shopItems cannot be null");
      }
      
      bool changed = false;
      
      if(this._shopItems == null) {
        if(_shopItems != null)
          this._shopItems = _shopItems;
      } else {
        if(changed || !SerializationUtils.ListElementEquals(this._shopItems, _shopItems)) {
          this._shopItems = _shopItems;
        }
      }
      
      return (ShopContentVO)this;
    }
    
    public Vector<ShopItemVO> shopItems {
      get {
        return _shopItems;
      }
      set {
        setShopItems(value);
      }
    }

    /// <summary>
    /// Every list is checked before any byte is written, so a null list throws without leaving a
    /// half-written stream behind.
    /// </summary>
    public virtual void writeExternal(IDataOutput output) {
      if(_banners == null) {
        throw new ArgumentException("banners cannot be null");
      }
      if(_categories == null) {
        throw new ArgumentException("categories cannot be null");
      }
      if(_overlays == null) {
        throw new ArgumentException("overlays cannot be null");
      }
      if(_shopItems == null) {
        throw new ArgumentException("shopItems cannot be null");
      }
      
      // Example: two banners, the second one null. The stream gets count 2, then for the first a
      // marker, identifier, optional header and fields, and for the second only the marker.
      output.writeInt(_banners == null ? 0 : _banners.length);
      if(_banners != null) {
        foreach(ShopBannerVO element in _banners) {
          // The body follows only when the helper returns true. readExternal checks
          // readNullableObject at the same spot.
          if(writeNullableObject(element, output)) {
            short identifier = serializationFactory.getClassIdentifier(element);
            output.writeShort(identifier);
            // The header sits between the identifier and the fields. readExternal asks isComponent
            // with the same identifier to decide whether readComponent handles it.
            if(serializationFactory.isComponent(identifier)) {
              ((ComponentVO)(object)element).writeComponentHeader(output);
            }
            element.writeExternal(output);
          }
        }
      }

      output.writeInt(_categories == null ? 0 : _categories.length);
      if(_categories != null) {
        foreach(ShopCategoryDefinitionVO element in _categories) {
          if(writeNullableObject(element, output)) {
            short identifier = serializationFactory.getClassIdentifier(element);
            output.writeShort(identifier);
            if(serializationFactory.isComponent(identifier)) {
              ((ComponentVO)(object)element).writeComponentHeader(output);
            }
            element.writeExternal(output);
          }
        }
      }

      output.writeInt(_overlays == null ? 0 : _overlays.length);
      if(_overlays != null) {
        foreach(ShopOverlayDefinitionVO element in _overlays) {
          if(writeNullableObject(element, output)) {
            short identifier = serializationFactory.getClassIdentifier(element);
            output.writeShort(identifier);
            if(serializationFactory.isComponent(identifier)) {
              ((ComponentVO)(object)element).writeComponentHeader(output);
            }
            element.writeExternal(output);
          }
        }
      }

      output.writeInt(_shopItems == null ? 0 : _shopItems.length);
      if(_shopItems != null) {
        foreach(ShopItemVO element in _shopItems) {
          if(writeNullableObject(element, output)) {
            short identifier = serializationFactory.getClassIdentifier(element);
            output.writeShort(identifier);
            if(serializationFactory.isComponent(identifier)) {
              ((ComponentVO)(object)element).writeComponentHeader(output);
            }
            element.writeExternal(output);
          }
        }
      }
    }

    /// <summary>
    /// The lists must be read in the same order writeExternal wrote them. All four fields are
    /// replaced by new vectors, so lists held earlier are dropped, not changed in place.
    /// </summary>
    public virtual void readExternal(IDataInput input) {
      int bannersLength = readLength(input, "banners");
      List<ShopBannerVO> bannersRead = new List<ShopBannerVO>();
      for(int versionUID = 0; versionUID < bannersLength; ++versionUID) {
        ShopBannerVO element = null;
        
        // A false marker leaves element null. The null is still added, so positions and count
        // match what was written.
        if(readNullableObject(input)) {
          short identifier = input.readShort();
          if(serializationFactory.isComponent(identifier)) {
            // readComponent gets the stream at the point where the component header was written.
            // In both branches, the element's readExternal then reads its own fields.
            element = (ShopBannerVO)(object)serializationFactory.readComponent(input, identifier);
          } else {
            element = (ShopBannerVO)(object)serializationFactory.instantiate(identifier);
          }
          ((IExternalizable)element).readExternal(input);
        }

        bannersRead.Add(element);
      }
      // Stored as a Vector whose length equals the count that was read.
      _banners = toVector(bannersRead);

      int categoriesLength = readLength(input, "categories");
      List<ShopCategoryDefinitionVO> categoriesRead = new List<ShopCategoryDefinitionVO>();
      for(int versionUID = 0; versionUID < categoriesLength; ++versionUID) {
        ShopCategoryDefinitionVO element = null;
        
        if(readNullableObject(input)) {
          short identifier = input.readShort();
          if(serializationFactory.isComponent(identifier)) {
            element = (ShopCategoryDefinitionVO)(object)serializationFactory.readComponent(input, identifier);
          } else {
            element = (ShopCategoryDefinitionVO)(object)serializationFactory.instantiate(identifier);
          }
          ((IExternalizable)element).readExternal(input);
        }

        categoriesRead.Add(element);
      }
      _categories = toVector(categoriesRead);

      int overlaysLength = readLength(input, "overlays");
      List<ShopOverlayDefinitionVO> overlaysRead = new List<ShopOverlayDefinitionVO>();
      for(int versionUID = 0; versionUID < overlaysLength; ++versionUID) {
        ShopOverlayDefinitionVO element = null;
        
        if(readNullableObject(input)) {
          short identifier = input.readShort();
          if(serializationFactory.isComponent(identifier)) {
            element = (ShopOverlayDefinitionVO)(object)serializationFactory.readComponent(input, identifier);
          } else {
            element = (ShopOverlayDefinitionVO)(object)serializationFactory.instantiate(identifier);
          }
          ((IExternalizable)element).readExternal(input);
        }

        overlaysRead.Add(element);
      }
      _overlays = toVector(overlaysRead);

      int shopItemsLength = readLength(input, "shopItems");
      List<ShopItemVO> shopItemsRead = new List<ShopItemVO>();
      for(int versionUID = 0; versionUID < shopItemsLength; ++versionUID) {
        ShopItemVO element = null;
        
        if(readNullableObject(input)) {
          short identifier = input.readShort();
          if(serializationFactory.isComponent(identifier)) {
            element = (ShopItemVO)(object)serializationFactory.readComponent(input, identifier);
          } else {
            element = (ShopItemVO)(object)serializationFactory.instantiate(identifier);
          }
          ((IExternalizable)element).readExternal(input);
        }

        shopItemsRead.Add(element);
      }
      _shopItems = toVector(shopItemsRead);
    }

    /// <summary>
    /// A negative count throws ArgumentException naming the list, for example "banners length
    /// cannot be negative". A count of zero yields an empty vector.
    /// </summary>
    private static int readLength(IDataInput input, string name) {
      int length = input.readInt();
      if(length < 0) {
        throw new ArgumentException(name + " length cannot be negative");
      }
      return length;
    }

    /// <summary>
    /// The result is sized to items.Count up front and filled by index, which keeps the order and
    /// any null entries.
    /// </summary>
    private static Vector<T> toVector<T>(List<T> items) {
      Vector<T> result = new Vector<T>(items.Count);
      for(int index = 0; index < items.Count; ++index) {
        result[index] = items[index];
      }
      return result;
    }

    /// <summary>
    /// Labels the output ShopContentVO whatever the runtime type.
    /// </summary>
    public virtual String toString() {
      return "ShopContentVO [banners=" + _banners + ", categories=" + _categories + ", overlays=" + _overlays + ", shopItems=" + _shopItems + "]";
    }

    /// <summary>
    /// Lower-case form that delegates to Equals, so both give the same answer.
    /// </summary>
    public virtual bool equals(object obj) {
      return Equals(obj);
    }

    /// <summary>
    /// The runtime types must match exactly, so a subclass instance never equals a base-type
    /// instance with the same lists. For each list, null matches only null; otherwise
    /// ListElementEquals decides.
    /// </summary>
    public override bool Equals(object obj) {
      if(this == obj)
        return true;
      if(obj == null)
        return false;
      if(this.GetType() != obj.GetType())
        return false;

      BaseShopContentVO other = (BaseShopContentVO) obj;
      if(_banners == null) {
        if(other._banners != null)
          return false;
      } else if(!SerializationUtils.ListElementEquals(_banners, other._banners))
        return false;

      if(_categories == null) {
        if(other._categories != null)
          return false;
      } else if(!SerializationUtils.ListElementEquals(_categories, other._categories))
        return false;

      if(_overlays == null) {
        if(other._overlays != null)
          return false;
      } else if(!SerializationUtils.ListElementEquals(_overlays, other._overlays))
        return false;

      if(_shopItems == null) {
        if(other._shopItems != null)
          return false;
      } else if(!SerializationUtils.ListElementEquals(_shopItems, other._shopItems))
        return false;

      return true;
    }

    /// <summary>
    /// Hash follows the runtime type, which Equals also compares; the lists and nested objects
    /// it compares are left out, so equal instances hash alike.
    /// </summary>
    public override int GetHashCode() {
      return GetType().GetHashCode();
    }
    

    /// <summary>
    /// Delegates to SerializationUtils. The returned flag tells the caller whether an object body
    /// follows the marker.
    /// </summary>
    protected bool writeNullableObject(object value, FluorineFx.AMF3.IDataOutput output) {
      return SerializationUtils.writeNullableObject(value, output);
    }

    /// <summary>
    /// Returns the marker flag that writeNullableObject stored. The caller must read it at the
    /// matching position in the stream.
    /// </summary>
    protected bool readNullableObject(FluorineFx.AMF3.IDataInput input) {
      return SerializationUtils.readNullableObject(input);
    }

    /// <summary>
    /// Delegates to SerializationUtils. Any read must pair with readDynamicObject at the same
    /// position in the stream.
    /// </summary>
    protected void writeDynamicObject(VODynamicType value, FluorineFx.AMF3.IDataOutput output) {
      SerializationUtils.writeDynamicObject(value, output);
    }

    protected VODynamicType readDynamicObject(FluorineFx.AMF3.IDataInput input) {
      return SerializationUtils.readDynamicObject(input);
    }
    
    /// <summary>
    /// Steps run in this order: create, flag, initializeDuplicate, duplicateValues, then
    /// duplicateSubclassValues, so the subclass hook sees the already copied lists. The copy is
    /// always a ShopContentVO, whatever this instance's runtime type.
    /// </summary>
    public virtual VODynamicType duplicate() {
      ShopContentVO duplicate = (ShopContentVO)(object) InstantiationUtil.Instantiate(typeof(ShopContentVO));
      duplicate.duplicated = true;
      initializeDuplicate(duplicate);
      duplicateValues(duplicate);
      duplicateSubclassValues(duplicate);
      return duplicate;
    }

    /// <summary>
    /// Builds new vectors of the same length, putting each non-null element's duplicate() in place
    /// and copying nulls as null, so the copy shares no list or element with the source. If a list
    /// on the source is null, the duplicate's field is left untouched.
    /// </summary>
    protected void duplicateValues(ShopContentVO duplicate) {
      if(this._banners != null) {
        int arrayLength = this._banners.length;
        Vector<ShopBannerVO> newArray = new Vector<ShopBannerVO>(arrayLength);
        for(int versionUID = 0; versionUID < arrayLength; ++versionUID) {
          ShopBannerVO element = this._banners[versionUID];
          if(element != null) {
            element = (ShopBannerVO)(object)element.duplicate();
          }
          newArray[versionUID] = element;
        }
        duplicate._banners = newArray;
      }
      if(this._categories != null) {
        int arrayLength = this._categories.length;
        Vector<ShopCategoryDefinitionVO> newArray = new Vector<ShopCategoryDefinitionVO>(arrayLength);
        for(int versionUID = 0; versionUID < arrayLength; ++versionUID) {
          ShopCategoryDefinitionVO element = this._categories[versionUID];
          if(element != null) {
            element = (ShopCategoryDefinitionVO)(object)element.duplicate();
          }
          newArray[versionUID] = element;
        }
        duplicate._categories = newArray;
      }
      if(this._overlays != null) {
        int arrayLength = this._overlays.length;
        Vector<ShopOverlayDefinitionVO> newArray = new Vector<ShopOverlayDefinitionVO>(arrayLength);
        for(int versionUID = 0; versionUID < arrayLength; ++versionUID) {
          ShopOverlayDefinitionVO element = this._overlays[versionUID];
          if(element != null) {
            element = (ShopOverlayDefinitionVO)(object)element.duplicate();
          }
          newArray[versionUID] = element;
        }
        duplicate._overlays = newArray;
      }
      if(this._shopItems != null) {
        int arrayLength = this._shopItems.length;
        Vector<ShopItemVO> newArray = new Vector<ShopItemVO>(arrayLength);
        for(int versionUID = 0; versionUID < arrayLength; ++versionUID) {
          ShopItemVO element = this._shopItems[versionUID];
          if(element != null) {
            element = (ShopItemVO)(object)element.duplicate();
          }
          newArray[versionUID] = element;
        }
        duplicate._shopItems = newArray;
      }
    }

    /// <summary>
    /// Empty and non-virtual. Runs after the flag is set but before any list is copied.
    /// </summary>
    protected void initializeDuplicate(ShopContentVO duplicate) {
    }

    /// <summary>
    /// Empty by default. An override can copy further fields, and it runs last, after the four
    /// lists are copied.
    /// </summary>
    protected virtual void duplicateSubclassValues(ShopContentVO duplicate) {
    }
    

    /// <summary>
    /// Returns ShopContentVO for every subclass that does not override it.
    /// </summary>
    public virtual Type serializationType() {
      return typeof(ShopContentVO);
    }

    /// <summary>
    /// True only for objects produced by duplicate(). Instances built any other way, including by
    /// readExternal, keep false.
    /// </summary>
    public virtual bool isDuplicated() {
      return duplicated;
    }
  }
}
