/*
 * Carries a list of log message strings and externalizes it as a count followed by each element
 * behind a nullable marker. setMessages and writeExternal both reject a null list. readExternal
 * rebuilds the list from the stream. Equals compares the strings element by element, and duplicate
 * gives the copy its own vector so later edits to one list do not reach the other.
 */
namespace com.alvoria.anno.communication {
	using System;
	using System.Collections.Generic;
	using com.alvoria.anno.serialization;
	
	
	
	public abstract class BaseClientLogMessagesVO : FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType{
		
		protected bool duplicated = false;
		
		
		
		protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory {
			get {
				return com.alvoria.anno.serialization.SerializationFactory.INSTANCE;
			}
		}
		
		
		
		private flash.Vector<String> _messages = new flash.Vector<String>();
		
		/// <summary>
		/// Stores the caller's vector itself, not a copy, and only when its elements differ from
		/// the current ones. When the contents are equal, the existing vector is kept, so later
		/// edits to the passed vector are not seen in that case.
		/// </summary>
		public ClientLogMessagesVO setMessages(flash.Vector<String> _messages) {
			if(_messages == null) {
				throw new ArgumentException("messages cannot be null");
			}
			
			bool dirty = false;
			
			if (this._messages == null) {
				if (_messages != null) {
				this._messages = _messages;
				
				}
			} else if (dirty || !com.alvoria.anno.serialization.SerializationUtils.ListElementEquals<String>(this._messages, _messages)) {
				this._messages = _messages;
				
			}
			
			return (ClientLogMessagesVO) this;
		}
		
		public flash.Vector<String> messages {
			get {
				return _messages;
			}
			set {
				setMessages(value);
			}	
		}
		
		
		
		/// <summary>
		/// The layout is an int count, then for each element the marker from writeNullableObject,
		/// followed by the UTF string only when that call returns true. For example, two non-null
		/// strings give count 2 followed by marker and text twice.
		/// </summary>
		public virtual void writeExternal(FluorineFx.AMF3.IDataOutput output) {
			
			if (_messages == null) {
				throw new ArgumentException("messages cannot be null");
			}
			
			output.writeInt(this._messages == null ? 0 : _messages.length);
			if (_messages != null) {
				
				foreach (String elem in _messages) {
					if(writeNullableObject(elem, output)) {
						output.writeUTF(elem);
					}
					
				}
			}
			
		}
		
		/// <summary>
		/// A negative count throws before any element is read.
		/// </summary>
		public virtual void readExternal(FluorineFx.AMF3.IDataInput input) {
			
			int _messages_length = input.readInt();
			if (_messages_length < 0) {
				throw new ArgumentException("messages length cannot be negative: " + _messages_length);
			}
			// Elements are gathered in a temporary list, so if the stream fails partway through,
			// the previous messages stay in place.
			List<String> _messages_read = new List<String>();
			for (int _i = 0; _i < _messages_length; _i++) {
			  String _messages_elem = null;
			  
			  if(readNullableObject(input)) {
			  	_messages_elem = input.readUTF();
			  }
			  _messages_read.Add(_messages_elem);
			  
			}
			// Copies the elements into a vector sized to the count actually read; for example, a
			// count of 3 yields a vector of length 3.
			_messages = new flash.Vector<String>(_messages_read.Count);
			for (int _i = 0; _i < _messages_read.Count; _i++) {
			  _messages[_i] = _messages_read[_i];
			}
			
		}
		
		public virtual string toString() {
			return "ClientLogMessagesVO" + 
				" [messages=" + _messages + "]";
		}
		
		public virtual bool equals(object obj) {
			return this.Equals(obj);
		}
		
		/// <summary>
		/// Requires an identical runtime type and compares the messages element by element using
		/// ListElementEquals.
		/// </summary>
		public override bool Equals(object obj) {
		  if (this == obj)
		    return true;
		  if (obj == null)
		    return false;
		  
		  if (this.GetType() != obj.GetType())
		    return false;
		  
		  BaseClientLogMessagesVO other = (BaseClientLogMessagesVO) obj;
		  
		  if (_messages == null) {
			if (other._messages != null)
				return false;
		  } else if (! com.alvoria.anno.serialization.SerializationUtils.ListElementEquals<String>(_messages, other._messages))
			return false;
		  return true;
		}
		
		/// <summary>
		/// Hash follows the runtime type, which Equals also compares; the lists and nested
		/// objects it compares are left out, so equal instances hash alike.
		/// </summary>
		public override int GetHashCode() {
			return GetType().GetHashCode();
		}
		
		
		protected bool writeNullableObject(object value, FluorineFx.AMF3.IDataOutput output) {
			return com.alvoria.anno.serialization.SerializationUtils.writeNullableObject(value, output);
		}
		
		protected bool readNullableObject(FluorineFx.AMF3.IDataInput input) {
			return com.alvoria.anno.serialization.SerializationUtils.readNullableObject(input);
		}
		
		protected void writeDynamicObject(VODynamicType value, FluorineFx.AMF3.IDataOutput output) {
			com.alvoria.anno.serialization.SerializationUtils.writeDynamicObject(value, output);
		}
		
		protected VODynamicType readDynamicObject(FluorineFx.AMF3.IDataInput input) {
			return com.alvoria.anno.serialization.SerializationUtils.readDynamicObject(input);
		}
		
		public virtual VODynamicType duplicate() {
			ClientLogMessagesVO duplicate = (ClientLogMessagesVO) com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(ClientLogMessagesVO));
			

			duplicate.duplicated = true;			
			
			
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		
		/// <summary>
		/// Builds a new vector of the same length and copies each string reference, so the two
		/// objects share strings but not the list. When the list is null, the copy's field is left
		/// as it is.
		/// </summary>
		protected void duplicateValues(ClientLogMessagesVO duplicate) {
			if (_messages != null) {
				
				int messages_length = _messages.length;
				flash.Vector<String> duplicateVector_messages = new flash.Vector<String>(messages_length);
				for (int _i = 0; _i < messages_length; _i++) {
					String messages_elem = _messages[_i];
					
					duplicateVector_messages[_i] = messages_elem;
				}
				duplicate._messages = duplicateVector_messages;
			}
			
		}
		
		protected void initializeDuplicate(ClientLogMessagesVO duplicate) {
			
			
		}
		
		protected virtual void duplicateSubclassValues(ClientLogMessagesVO duplicate) {
			
		}
		
		public virtual Type serializationType() {
			return typeof(ClientLogMessagesVO);
		}
		
		public virtual bool isDuplicated() {
			return duplicated;
		}
	}
}
