/*
 * Extends ComponentVO with one int vector, maxPeasantsThroughPublics, which is written after the
 * component's own data. The setter calls setDirtyFlagFor_MODIFIED only when the vector's contents
 * actually change. Equals needs base equality and the same runtime type before it compares the
 * vector element by element, and GetHashCode uses only the base hash. duplicate creates an
 * AttractionInfoVO, copies the base fields through base.duplicateValues and then copies the vector
 * into a new one.
 */
using FluorineFx.AMF3;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using System;
using System.Collections.Generic;

namespace com.alvoria.anno.influencearea
{
	public abstract class BaseAttractionInfoVO : ComponentVO, IExternalizable, Duplicable, VODynamicType {
		/// <summary>
		/// Null is rejected; a vector with equal contents leaves both the stored vector and the
		/// dirty flag untouched.
		/// </summary>
		public AttractionInfoVO setMaxPeasantsThroughPublics(flash.Vector<int> _maxPeasantsThroughPublics) {
			if( _maxPeasantsThroughPublics == null ) {
				throw new ArgumentException("maxPeasantsThroughPublics cannot be null");
			}
			bool setterRequiredConditionsFulfilled = false;
			if(setterRequiredConditionsFulfilled || !SerializationUtils.ArrayElementEquals(this._maxPeasantsThroughPublics, _maxPeasantsThroughPublics) ) {
				this._maxPeasantsThroughPublics = _maxPeasantsThroughPublics;
				setDirtyFlagFor_MODIFIED();
			}
			return (AttractionInfoVO)this;
		}
		
		public flash.Vector<int> maxPeasantsThroughPublics {
			get { return _maxPeasantsThroughPublics; }
			set { setMaxPeasantsThroughPublics(value); }
		}
	
		/// <summary>
		/// Starts null, so writeExternal throws on a fresh instance until the vector is set or
		/// read.
		/// </summary>
		private flash.Vector<int> _maxPeasantsThroughPublics;
		protected bool duplicated;

		protected BaseAttractionInfoVO() {
		}

		/// <summary>
		/// The null check runs before base.writeExternal, so a missing vector throws before any of
		/// the component's bytes reach the output. The vector follows the base data as a count and
		/// then each value.
		/// </summary>
		public override void writeExternal(IDataOutput output) {
			if( _maxPeasantsThroughPublics == null ) {
				throw new ArgumentException("maxPeasantsThroughPublics cannot be null");
			}
			base.writeExternal(output);
			output.writeInt(_maxPeasantsThroughPublics.length);
			for(int _maxPeasantsThroughPublicsIndex = 0; _maxPeasantsThroughPublicsIndex < _maxPeasantsThroughPublics.length; _maxPeasantsThroughPublicsIndex++) {
				output.writeInt(_maxPeasantsThroughPublics[_maxPeasantsThroughPublicsIndex]);
			}
		}

		/// <summary>
		/// The base data is read first to match writeExternal. A negative count throws; otherwise
		/// the values are collected and copied into a vector of exactly that length.
		/// </summary>
		public override void readExternal(IDataInput input) {
			base.readExternal(input);
			int _maxPeasantsThroughPublicsLength = input.readInt();
			if( _maxPeasantsThroughPublicsLength < 0 ) {
				throw new ArgumentException("maxPeasantsThroughPublics length cannot be negative");
			}
			List<int> _maxPeasantsThroughPublicsRead = new List<int>();
			for(int _maxPeasantsThroughPublicsIndex = 0; _maxPeasantsThroughPublicsIndex < _maxPeasantsThroughPublicsLength; _maxPeasantsThroughPublicsIndex++) {
				_maxPeasantsThroughPublicsRead.Add(input.readInt());
			}
			_maxPeasantsThroughPublics = new flash.Vector<int>(_maxPeasantsThroughPublicsRead.Count);
			for(int _maxPeasantsThroughPublicsIndex = 0; _maxPeasantsThroughPublicsIndex < _maxPeasantsThroughPublicsRead.Count; _maxPeasantsThroughPublicsIndex++) {
				_maxPeasantsThroughPublics[_maxPeasantsThroughPublicsIndex] = _maxPeasantsThroughPublicsRead[_maxPeasantsThroughPublicsIndex];
			}
		}

		public override String toString() {
			return "AttractionInfoVO "
				 + "[super=" + base.toString() + ", maxPeasantsThroughPublics=" + SerializationUtils.ToElementString(_maxPeasantsThroughPublics) + "]";
		}
		
		public override bool equals(object obj) {
			return Equals(obj);
		}

		/// <summary>
		/// base.Equals runs first, so two instances with equal vectors still differ when their
		/// component state differs.
		/// </summary>
		public override bool Equals(object obj) {
			if(this == obj) {
				return true;
			}
			if (obj == null) {
				return false;
			}
			if (!base.Equals(obj)) {
				return false;
			}
			if (GetType() != obj.GetType()) {
				return false;
			}
			BaseAttractionInfoVO other = (BaseAttractionInfoVO) obj;
			if (!SerializationUtils.ArrayElementEquals<int>(_maxPeasantsThroughPublics, other._maxPeasantsThroughPublics)){
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// The vector stays out of the hash; equal objects have equal base state and so still hash
		/// alike.
		/// </summary>
		public override int GetHashCode() {
			return base.GetHashCode();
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

		/// <summary>
		/// Builds an AttractionInfoVO, flags it duplicated, runs the hooks around duplicateValues
		/// and returns it.
		/// </summary>
		public override VODynamicType duplicate() {
			AttractionInfoVO duplicate = (AttractionInfoVO)InstantiationUtil.Instantiate(typeof(AttractionInfoVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);

			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		/// <summary>
		/// base.duplicateValues copies the component fields before this class copies its own.
		/// </summary>
		protected void duplicateValues(AttractionInfoVO duplicate) {
			base.duplicateValues(duplicate);
			// The vector is copied element by element into a new vector; when it is null the copy
			// keeps its own initial null.
			if(_maxPeasantsThroughPublics != null) {
				int _maxPeasantsThroughPublicsLength = _maxPeasantsThroughPublics.length;
				flash.Vector<int> _maxPeasantsThroughPublicsDup = new flash.Vector<int>(_maxPeasantsThroughPublicsLength);
				for( int _maxPeasantsThroughPublicsIndex = 0; _maxPeasantsThroughPublicsIndex < _maxPeasantsThroughPublicsLength; _maxPeasantsThroughPublicsIndex++) {
					int _maxPeasantsThroughPublicsElement = _maxPeasantsThroughPublics[_maxPeasantsThroughPublicsIndex];
					_maxPeasantsThroughPublicsDup[_maxPeasantsThroughPublicsIndex] = _maxPeasantsThroughPublicsElement;
				}
				duplicate._maxPeasantsThroughPublics = _maxPeasantsThroughPublicsDup;
			}
		}

		protected void initializeDuplicate(AttractionInfoVO duplicate) {
		}

		protected virtual void duplicateSubclassValues(AttractionInfoVO duplicate) {
		}

		public override Type serializationType() {
			return typeof(AttractionInfoVO);
		}
		
		public override bool isDuplicated() {
			return duplicated;
		}
	}
}
