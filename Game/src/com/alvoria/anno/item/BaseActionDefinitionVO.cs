/*
 * Holds an action definition's display flag, id and required name, and moves them through AMF3
 * externalization and duplication. Setters return this cast to ActionDefinitionVO for chaining, so
 * they succeed only on instances of that type. writeExternal emits a boolean, an int and a UTF
 * string, and readExternal reads them back in that same order. duplicate instantiates a new
 * ActionDefinitionVO, marks it duplicated, copies the three fields and then calls a virtual hook
 * for subclass fields.
 */
using System;
using FluorineFx.AMF3;
using com.alvoria.anno.item;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.item {

/// <summary>
/// Generated from <code>com.alvoria.anno.item.ActionDefinitionVO</code>.
/// </summary>
public abstract class BaseActionDefinitionVO : IExternalizable, Duplicable, VODynamicType {
   /// <summary>
   /// Set to true on the new copy by duplicate, and reported by isDuplicated.
   /// </summary>
   protected bool duplicated; // To indicate that this object has been duplicated
   private bool _doNotDisplay;
   private int _id;
   private string _name;
   protected BaseActionDefinitionVO() {
   }

   protected static SerializationFactory serializationFactory {
       get { return SerializationFactory.INSTANCE; }
   }

   public ActionDefinitionVO setDoNotDisplay(bool _doNotDisplay) {
      bool same = false;
      if (this._doNotDisplay != _doNotDisplay) {
         this._doNotDisplay = _doNotDisplay;
      }
      return (ActionDefinitionVO) this;
   }

   public bool doNotDisplay {
      get { return _doNotDisplay; }
      set { setDoNotDisplay(value); }
   }

   public ActionDefinitionVO setId(int _id) {
      bool same = false;
      if (this._id != _id) {
         this._id = _id;
      }
      return (ActionDefinitionVO) this;
   }

   public int id {
      get { return _id; }
      set { setId(value); }
   }

   public ActionDefinitionVO setName(string _name) {
      // A null name is rejected up front, so any setter call leaves _name non-null; a freshly
      // constructed object still holds null until a name is set or read.
      if (_name == null) {
         throw new ArgumentException("name cannot be null");
      }
      bool same = false;
      if (this._name == null) {
         if (_name != null) {
            this._name = _name;
         }
      } else if (same || !this._name.Equals(_name)) {
         this._name = _name;
      }
      return (ActionDefinitionVO) this;
   }

   public string name {
      get { return _name; }
      set { setName(value); }
   }

   virtual
   public void writeExternal(IDataOutput output) {
      // Validate
      if (_name == null) {
         throw new ArgumentException("name cannot be null");
      }
      // Field order must match readExternal exactly: boolean, then int, then UTF string. The check
      // above keeps a null name from reaching writeUTF.
      output.writeBoolean(_doNotDisplay);
      output.writeInt(_id);
      output.writeUTF(_name);
   }

   virtual
   public void readExternal(IDataInput input) {
      // Reads in the order writeExternal writes, so swapping any two lines would misread the
      // stream.
      _doNotDisplay = input.readBoolean();
      _id = input.readInt();
      _name = input.readUTF();
   }

   virtual
   public string toString() {
      return "ActionDefinitionVO " +
         "[doNotDisplay=" + _doNotDisplay +
         ", id=" + _id +
         ", name=" + _name +
         "]";
   }

   virtual
   public bool equals(object obj) {
      return Equals(obj);
   }

   public override bool Equals(object obj) {
      if (this == obj) {
         return true;
      }
      if (obj == null) {
         return false;
      }
      // Runtime types must match exactly, so instances of two different subclasses never compare
      // equal, even with identical fields.
      if (GetType() != obj.GetType()) {
         return false;
      }
      BaseActionDefinitionVO other = (BaseActionDefinitionVO) obj;
      if (_doNotDisplay != other._doNotDisplay) {
         return false;
      }
      if (_id != other._id) {
         return false;
      }
      if (_name == null) {
         if (other._name != null) {
            return false;
         }
      } else if (!_name.Equals(other._name)) {
         return false;
      }
      return true;
   }

   /// <summary>
   /// Combines the same fields that Equals compares, so equal copies hash alike in
   /// hash-based collections.
   /// </summary>
   public override int GetHashCode() {
      // Example: doNotDisplay false, id 5 and a null name give 31*(31*1+1237)+5 = 39313, then
      // 31*39313+0 = 1218703.
      int result = 1;
      result = 31 * result + (_doNotDisplay ? 1231 : 1237);
      result = 31 * result + _id;
      result = 31 * result + (_name == null ? 0 : _name.GetHashCode());
      return result;
   }

   protected bool writeNullableObject(object value, IDataOutput output) {
      return SerializationUtils.writeNullableObject(value, output);
   }

   protected bool readNullableObject(IDataInput input) {
      return SerializationUtils.readNullableObject(input);
   }

   protected void writeDynamicObject(VODynamicType value, IDataOutput output) {
      SerializationUtils.writeDynamicObject(value, output);
   }

   protected VODynamicType readDynamicObject(IDataInput input) {
      return SerializationUtils.readDynamicObject(input);
   }

   virtual
   public VODynamicType duplicate() {
      // Always creates an ActionDefinitionVO, whatever the runtime type is. The copy is flagged
      // before initializeDuplicate, the field copy and the subclass hook run, in that order.
      ActionDefinitionVO duplicate = (ActionDefinitionVO) InstantiationUtil.Instantiate(typeof(ActionDefinitionVO));
      duplicate.duplicated = true;
      initializeDuplicate(duplicate);
      duplicateValues(duplicate);
      duplicateSubclassValues(duplicate);
      return duplicate;
   }

   protected void duplicateValues(ActionDefinitionVO duplicate) {
      duplicate._doNotDisplay = _doNotDisplay;
      duplicate._id = _id;
      // Strings are immutable, so sharing the reference still gives the copy an independent value.
      duplicate._name = _name;
   }

   protected void initializeDuplicate(ActionDefinitionVO duplicate) {
   }

   /// <summary>
   /// Runs last in duplicate, after the base fields are copied, so an override can rely on them
   /// being in place.
   /// </summary>
   virtual
   protected void duplicateSubclassValues(ActionDefinitionVO duplicate) {
   }

   virtual
   public Type serializationType() {
      return typeof(ActionDefinitionVO);
   }

   virtual
   public bool isDuplicated() {
      return duplicated;
   }
}
}
