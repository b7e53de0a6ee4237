/*
 * Holds an action's definition id, its display flag and a list of ActionValuesVO entries, and
 * supports AMF3 externalization and element-by-element duplication. writeExternal emits the two
 * scalars, then a count, then each entry as a nullable marker. A non-null entry's marker is
 * followed by a short class id, a component header when the id marks a component, and the entry's
 * own fields. readExternal mirrors that order and uses the class id through SerializationFactory
 * to choose how each entry is created. duplicate builds an ActionVO, marks it duplicated and
 * copies the list, duplicating each element.
 */
using System;
using flash;
using FluorineFx.AMF3;
using com.alvoria.anno.item;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.item {

/// <summary>
/// Generated from <code>com.alvoria.anno.item.ActionVO</code>.
/// </summary>
public abstract class BaseActionVO : IExternalizable, Duplicable, VODynamicType {
   protected bool duplicated; // To indicate that this object has been duplicated
   private int _actionDefinitionId;
   private bool _doNotDisplay;
   /// <summary>
   /// Starts as an empty vector, and setValues refuses null, so the list itself is normally
   /// non-null; slots within it may still be null.
   /// </summary>
   private Vector<ActionValuesVO> _values = new Vector<ActionValuesVO>();
   protected BaseActionVO() {
   }

   protected static SerializationFactory serializationFactory {
       get { return SerializationFactory.INSTANCE; }
   }

   public ActionVO setActionDefinitionId(int _actionDefinitionId) {
      bool same = false;
      if (this._actionDefinitionId != _actionDefinitionId) {
         this._actionDefinitionId = _actionDefinitionId;
      }
      return (ActionVO) this;
   }

   public int actionDefinitionId {
      get { return _actionDefinitionId; }
      set { setActionDefinitionId(value); }
   }

   public ActionVO setDoNotDisplay(bool _doNotDisplay) {
      bool same = false;
      if (this._doNotDisplay != _doNotDisplay) {
         this._doNotDisplay = _doNotDisplay;
      }
      return (ActionVO) this;
   }

   public bool doNotDisplay {
      get { return _doNotDisplay; }
      set { setDoNotDisplay(value); }
   }

   /// <summary>
   /// Stores the caller's vector itself, not a copy. The element-wise comparison only decides
   /// whether to assign, and either way the stored list ends up element-equal to the argument.
   /// </summary>
   public ActionVO setValues(Vector<ActionValuesVO> _values) {
      if (_values == null) {
         throw new ArgumentException("values cannot be null");
      }
      bool same = false;
      if (this._values == null) {
         if (_values != null) {
            this._values = _values;
         }
      } else if (same || !SerializationUtils.ListElementEquals(this._values, _values)) {
         this._values = _values;
      }
      return (ActionVO) this;
   }

   public Vector<ActionValuesVO> values {
      get { return _values; }
      set { setValues(value); }
   }

   virtual
   public void writeExternal(IDataOutput output) {
      // Validate
      if (_values == null) {
         throw new ArgumentException("values cannot be null");
      }
      output.writeInt(_actionDefinitionId);
      output.writeBoolean(_doNotDisplay);
      // With the null check above, this count is always _values.length, and it tells readExternal
      // how many entries follow.
      output.writeInt(_values == null ? 0 : _values.length);
      if (_values != null) {
         foreach (ActionValuesVO actionValues in _values) {
            // The class id and fields are written only when writeNullableObject returns true,
            // matching the readNullableObject check in readExternal so both sides stay aligned.
            if (writeNullableObject(actionValues, output)) {
               // The class id lets the reader pick the concrete subtype, and the component header
               // pairs with the readComponent branch in readExternal.
               short cid = serializationFactory.getClassIdentifier(actionValues);
               output.writeShort(cid);
               if (serializationFactory.isComponent(cid)) {
                  ((com.alvoria.anno.component.ComponentVO)(object)actionValues).writeComponentHeader(output);
               }
               actionValues.writeExternal(output);
            }
         }
      }
   }

   virtual
   public void readExternal(IDataInput input) {
      _actionDefinitionId = input.readInt();
      _doNotDisplay = input.readBoolean();
      int values_Length= input.readInt();
      // A negative count signals a misaligned stream; without this check the loop would simply not
      // run and silently give an empty list.
      if (values_Length < 0) {
         throw new ArgumentException("Invalid values length " + values_Length);
      }
      // Entries are collected into a List, then copied into a vector of exactly that size. An
      // entry whose marker reads false stays null in its slot.
      System.Collections.Generic.List<ActionValuesVO> values_Read = new System.Collections.Generic.List<ActionValuesVO>();
      for (int i=0; i < values_Length; i++) {
         ActionValuesVO actionValues=null;
         if (readNullableObject(input)) {
            short cid = input.readShort();
            if (serializationFactory.isComponent(cid)) {
               actionValues = (ActionValuesVO) serializationFactory.readComponent(input, cid);
            } else {
               actionValues = (ActionValuesVO) serializationFactory.instantiate(cid);
            }
            actionValues.readExternal(input);
         }
         values_Read.Add(actionValues);
      }
      _values = new Vector<ActionValuesVO>(values_Read.Count);
      for (int i = 0; i < values_Read.Count; i++) {
         _values[i] = values_Read[i];
      }
   }

   virtual
   public string toString() {
      return "ActionVO " +
         "[actionDefinitionId=" + _actionDefinitionId +
         ", doNotDisplay=" + _doNotDisplay +
         ", values=" + _values +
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
      if (GetType() != obj.GetType()) {
         return false;
      }
      BaseActionVO other = (BaseActionVO) obj;
      if (_actionDefinitionId != other._actionDefinitionId) {
         return false;
      }
      if (_doNotDisplay != other._doNotDisplay) {
         return false;
      }
      if (_values == null) {
         if (other._values != null) {
            return false;
         }
      } else if (!SerializationUtils.ListElementEquals(_values, other._values)) {
         return false;
      }
      return true;
   }

   /// <summary>
   /// Hash built from the fields Equals compares, leaving out the lists it compares element by
   /// element, so equal instances hash alike.
   /// </summary>
   public override int GetHashCode() {
      unchecked {
         // Example: actionDefinitionId 7 and doNotDisplay true give 31*17+7 = 534, then
         // 31*534+1231 = 17785.
         int result = 17;
         result = 31 * result + _actionDefinitionId;
         result = 31 * result + (_doNotDisplay ? 1231 : 1237);
         return result;
      }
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
      // Builds a fresh ActionVO and flags it before initializeDuplicate, duplicateValues and the
      // subclass hook run, in that order.
      ActionVO duplicate = (ActionVO) InstantiationUtil.Instantiate(typeof(ActionVO));
      duplicate.duplicated = true;
      initializeDuplicate(duplicate);
      duplicateValues(duplicate);
      duplicateSubclassValues(duplicate);
      return duplicate;
   }

   protected void duplicateValues(ActionVO duplicate) {
      duplicate._actionDefinitionId = _actionDefinitionId;
      duplicate._doNotDisplay = _doNotDisplay;
      // Builds a new vector of the same length, duplicating each non-null element and keeping null
      // slots, so the copy never shares the original's list object.
      if (_values != null) {
         int values_length = _values.length;
         Vector<ActionValuesVO> new_values = new Vector<ActionValuesVO>(values_length);
         for (int i = 0; i < values_length; i++) {
            ActionValuesVO element = _values[i];
            if (element != null) element = (ActionValuesVO) element.duplicate();
            new_values[i] = element;
         }
         duplicate._values = new_values;
      }
   }

   protected void initializeDuplicate(ActionVO duplicate) {
   }

   /// <summary>
   /// Runs after duplicateValues, so an override finds the base fields and the new list already in
   /// place.
   /// </summary>
   virtual
   protected void duplicateSubclassValues(ActionVO duplicate) {
   }

   virtual
   public Type serializationType() {
      return typeof(ActionVO);
   }

   virtual
   public bool isDuplicated() {
      return duplicated;
   }
}
}
