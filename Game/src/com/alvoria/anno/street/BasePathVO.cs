using com.alvoria.anno.serialization;

using flash;

using FluorineFx.AMF3;

using System;
using System.Collections.Generic;
using System.Linq;

namespace com.alvoria.anno.street { 
	/// <summary>
	/// <para>Generated base class for value object com.alvoria.anno.street.PathVO.</para>
	/// 
	/// <para>
	///       Value object for paths.
	/// </para>
	/// </summary>
	public abstract class BasePathVO : IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated;
		// Property fields
		
		private Vector<Int32> _path = new Vector<Int32>();
		
		protected BasePathVO ()
		
		
		{
			
			// Start custom initialization
			// End custom initialization
		}
		
		// Reference fields
		
		// Reference fields with owner
		
		
		protected static SerializationFactory serializationFactory {
			get {
				return SerializationFactory.INSTANCE;
			}
		}
		
		/// <summary>
		/// Chainable setter for Property path.
		/// 
		/// <para>
		///       Array of tile indices describing a path from start to end. The index of
		///       the starting tile always being zero but not being contained in this array.
		/// </para>
		/// @see #path
		/// </summary>
		public com.alvoria.anno.street.PathVO setPath (Vector<Int32> _path)
		{
			// Null is rejected because writeExternal always writes a length prefix followed by the
			// elements.
			if (_path == null) {
				throw new ArgumentException("path cannot be null");
			}
			
			bool HasChanged = false;
			
			if (this._path == null) {
				if (_path != null) {
					this._path = _path;
					
				}
			}
			else if (HasChanged || !SerializationUtils.ListElementEquals<int>(this._path,_path)) {
				// Element-wise comparison. An equal list keeps the current vector, while a
				// different one is stored by reference, so later caller edits show through.
				this._path = _path;
				
			}
			
			return (PathVO)this;
		}
		
		/// <summary>@see #setPath()</summary>
		public Vector<Int32> path { 
			get { return _path; }
			set {
				setPath(value);
			}
		}
		
		
		/// <summary>
		/// <para>Implementation for IExternalizable interface.</para>
		/// 
		/// <para>
		///       Has no effect for non-component value objects. On invocation, writes this value
		///       object to IDataOutput. Sequence and structure of written fields are
		///       important and must stay consistent to readExternal(). All property and reference field
		///       values are written except for link-look-ups.
		/// </para>
		/// <para>Protected constructors are ignored ; check for your own initialization needs.</para>
		/// </summary>
		public virtual void writeExternal (IDataOutput output)
		
		{
			// Write properties
			if (_path == null) {
				throw new ArgumentException("path cannot be null");
			}
			// Length prefix, then one int per tile. For example, [3, 7] writes 2, 3, 7. The
			// starting tile is not included.
			output.writeInt(_path == null ? 0 : _path.length);
			if (_path != null) {
				foreach (int X in _path) {output.writeInt(X);
				}
			}
			
			// Write references
			
			// Write references with owners
			
			// Start write custom data
			// End write custom data
		}
		
		/// <summary>
		/// <para>Implementation for IExternalizable interface.</para>
		/// 
		/// <para>
		///       Has no effect for non-component value objects. On invocation, reads this value
		///       object from IDataInput. Sequence and structure of read fields are
		///       important and must stay consistent to writeExternal(). All property and reference field
		///       values are read except for link-look-ups.
		/// </para>
		/// <para>Protected constructors are ignored ; check for your own initialization needs.</para>
		/// </summary>
		public virtual void readExternal (IDataInput input)
			
		{
			// Read properties
			int numberOfElements = input.readInt();
			// A negative count is rejected before any allocation. Zero yields an empty path.
			if (numberOfElements < 0) {
				throw new ArgumentException("Invalid number of path elements: " + numberOfElements);
			}
			// Elements are collected first, then copied into a Vector of the exact size.
			List<int> readElements = new List<int>();
			for (int i = 0; i < numberOfElements; ++i) {
				int temp_leaf = default (int);
				temp_leaf = input.readInt();
				
				readElements.Add(temp_leaf);
			}
			// The result always replaces the current vector, never appends to it.
			_path = new Vector<int>(readElements.Count);
			for (int i = 0; i < readElements.Count; ++i) {
				_path[i] = readElements[i];
			}
			
			// Read references
			
			// Read references with owners
			
			// Start read custom data
			// End read custom data
		}
		
		/// <summary>
		/// Debugging helper.
		/// 
		/// <para>Default ToString()-method implementation does not work on SWX-generated subclasses.</para>
		/// </summary>
		public virtual string toString ()
		{
			// Concatenates the Vector itself, so the output depends on Vector's string form.
			return "PathVO [path=" + _path + "]";
		}
		
		
		/// <summary>
		/// <para>Checks if this PathVO is equal to some <code>object</code>.</para>
		/// </summary>
		public virtual bool equals (object obj)
		{
			return Equals(obj);
		}
		
		public override bool Equals(object obj)
			
		{
			if (this == obj) 
					return true;
			if (obj == null) 
					return false;
			if (GetType() != obj.GetType()) 
					return false;
			BasePathVO other = (BasePathVO) obj;
			if (_path == null) {
				if (other._path != null) 
						return false;
			}
			else if (!SerializationUtils.ListElementEquals<int>(_path,other._path)) 
					return false;
			return true;
		}
		
		public override int GetHashCode ()
		
		{
			return GetType().GetHashCode();
		}
		
		
		
		// Start custom code
		// End custom code
		
		protected bool writeNullableObject (object value, IDataOutput output)
		{
			return SerializationUtils.writeNullableObject(value,output);
		}
		
		protected bool readNullableObject (IDataInput input)
		{
			return SerializationUtils.readNullableObject(input);
		}
		
		protected void writeDynamicObject (VODynamicType value, IDataOutput output)
		{
			SerializationUtils.writeDynamicObject(value,output);
		}
		
		protected VODynamicType readDynamicObject (IDataInput input)
		{
			return SerializationUtils.readDynamicObject(input);
		}
		
		/// <summary>@see com.alvoria.anno.Duplicable#duplicate()</summary>
		public virtual VODynamicType duplicate ()
		{
			PathVO duplicate = (PathVO) InstantiationUtil.Instantiate(typeof(PathVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		
		protected void duplicateValues (PathVO duplicate)
			
		{
			// Duplicate base-class data
			
			// Duplicate properties
			if (_path != null) {
				int index;
				int size = this._path.length;
				// A fresh vector of the same size gets the elements copied in, so edits to either
				// path never reach the other.
				Vector<int> duplicated = new Vector<int>(size);
				int item;
				for (index = 0; index < size; index++) {
					item = this._path[index];
					duplicated[index] = item;
				}
				duplicate._path = duplicated;
			}
			
			// Duplicate references
			// Start duplicate custom data
			// End duplicate custom data
		}
		
		protected void initializeDuplicate (PathVO duplicate)
		{
			// Start initializeDuplicate custom data
			// End initializeDuplicate custom data
		}
		
		/// <summary>
		/// <para>
		///       Placeholder to prevent breakage. Will be invoked in duplication process for
		///       every subclass of valueobject class.
		/// </para>
		/// 
		/// @see #duplicate()
		/// </summary>
		protected virtual void duplicateSubclassValues (PathVO duplicate)
		{
			// Start duplicateSubclassValues custom data
			// End duplicateSubclassValues custom data
		}

		/// <summary>
		/// @see com.alvoria.anno.VODynamicType#serializationType()
		/// </summary>
		public virtual System.Type serializationType ()
			
		{
			return typeof(PathVO);
		}
		
		/// <summary>
		/// @see com.alvoria.anno.VODynamicType#isDuplicated()
		/// </summary>
		public virtual bool isDuplicated ()
		{
			return this.duplicated;
		}
		
	} // End of class BasePathVO
} // End of namespace com.alvoria.anno.street
