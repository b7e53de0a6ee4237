/*
 * Bundles a server's description, language and list of event infos into a value object that
 * travels over an AMF3 stream, compares by value and can be copied. Strings go out behind a null
 * marker, while the event list goes out as a count followed by one entry per element, each with
 * its own null marker, class identifier and, for component classes, a component header, so
 * readExternal can rebuild each element through the serialization factory. Setters replace a field
 * only on a change and return the instance as ServerSettingsVO for chaining. duplicate clones each
 * event, so the copy's list shares no event objects with the source.
 */
using System;
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;
using flash;

namespace com.alvoria.anno.serversettings {
	public abstract class BaseServerSettingsVO : IExternalizable, Duplicable, VODynamicType {
		protected bool duplicated = false;

		private string _description ;
		/// <summary>
		/// Starts as an empty vector and setEvents refuses null; an empty list serializes as a
		/// count of zero.
		/// </summary>
		private Vector<EventInfoVO> _events = new Vector<EventInfoVO>();
		private string _language ;



		protected static SerializationFactory serializationFactory {
			get {
				return SerializationFactory.INSTANCE;
			}
		}

		public ServerSettingsVO setDescription(string _description) {
			bool change = false;
			if (this._description == null) {
				if (_description != null) {
					this._description = _description;
				}
			} else if (change || !this._description.Equals(_description)) {
				this._description = _description;
			}
			return (ServerSettingsVO)this;
		}
		public string description {
			get { return _description; }
			set { setDescription(value); }
		}
		/// <summary>
		/// A vector whose elements differ from the current ones is stored by reference, so later
		/// changes to the caller's vector show through; an element-equal vector leaves the current
		/// reference in place.
		/// </summary>
		public ServerSettingsVO setEvents(Vector<EventInfoVO> _events) {
			if (_events == null) {
				throw new ArgumentException("events cannot be null");
			}
			bool change = false;
			if (this._events == null) {
				if (_events != null) {
					this._events = _events;
				}
			} else if (change || !SerializationUtils.ListElementEquals<EventInfoVO>(this._events, _events)) {
				this._events = _events;
			}
			return (ServerSettingsVO)this;
		}
		public Vector<EventInfoVO> events {
			get { return _events; }
			set { setEvents(value); }
		}
		public ServerSettingsVO setLanguage(string _language) {
			bool change = false;
			if (this._language == null) {
				if (_language != null) {
					this._language = _language;
				}
			} else if (change || !this._language.Equals(_language)) {
				this._language = _language;
			}
			return (ServerSettingsVO)this;
		}
		public string language {
			get { return _language; }
			set { setLanguage(value); }
		}

		virtual public void writeExternal(IDataOutput output) {
			if (_events == null) {
				throw new ArgumentException("events cannot be null");
			}
			// The description text follows only when writeNullableObject returns true;
			// readExternal mirrors this with readNullableObject before its readUTF.
			if (writeNullableObject(_description, output)) {
				output.writeUTF(_description);
			}
			output.writeInt(_events == null ? 0 : _events.length);
			if (_events != null) {
				foreach (EventInfoVO _element in _events) {
					if (writeNullableObject(_element, output)) {
						// The class identifier lets the reader create the right concrete type for
						// each element rather than a plain EventInfoVO.
						short elementClassId = serializationFactory.getClassIdentifier(_element);
						output.writeShort(elementClassId);
						// Component classes carry a header before their fields; readExternal
						// checks isComponent on the same identifier to choose between
						// readComponent and instantiate, so both sides must agree.
						if (serializationFactory.isComponent(elementClassId)) {
							((com.alvoria.anno.component.ComponentVO)(object) _element).writeComponentHeader(output);
						}
						_element.writeExternal(output);
					}
				}
			}
			if (writeNullableObject(_language, output)) {
				output.writeUTF(_language);
			}
		}

		virtual public void readExternal(IDataInput input) {
			if (readNullableObject(input)) {
				_description = input.readUTF();
			}
			int _eventsLength = input.readInt();
			// A negative count is rejected before any element is read; a count of zero yields an
			// empty list.
			if (_eventsLength < 0) {
				throw new ArgumentException("events length cannot be negative: " + _eventsLength);
			}
			System.Collections.Generic.List<EventInfoVO> _eventsRead = new System.Collections.Generic.List<EventInfoVO>();
			for (int _eventsLengthIndex = 0; _eventsLengthIndex < _eventsLength; _eventsLengthIndex++) {
				// Entries whose marker says absent stay null and are still added, so positions
				// survive: a count of 3 with a null in the middle rebuilds as [e0, null, e2].
				EventInfoVO _element = null;
				if (readNullableObject(input)) {
					short _elementClassId = input.readShort();
					if (serializationFactory.isComponent(_elementClassId)) {
						_element = (EventInfoVO) serializationFactory.readComponent(input, _elementClassId);
					}
					else {
						_element = (EventInfoVO) serializationFactory.instantiate(_elementClassId);
					}
					_element.readExternal(input);
				}
				_eventsRead.Add(_element);
			}
			// Elements are collected in a List first and then copied into a Vector sized to that
			// count, replacing any previous list rather than merging with it.
			_events = new Vector<EventInfoVO>(_eventsRead.Count);
			for (int _eventsReadIndex = 0; _eventsReadIndex < _eventsRead.Count; _eventsReadIndex++) {
				_events[_eventsReadIndex] = _eventsRead[_eventsReadIndex];
			}
			if (readNullableObject(input)) {
				_language = input.readUTF();
			}
		}

		virtual public string toString() {
			return "ServerSettingsVO [description=" + _description + ", events=" + _events + ", language=" + _language + "]";
		}

		virtual public bool equals(object obj) {
			return Equals(obj);
		}

		public override bool Equals(object obj) {
			if (this == obj) {
				return true;
			}
			if (obj == null) {
				return false;
			}
			if (GetType () != obj.GetType ()) {
				return false;
			}
			BaseServerSettingsVO other = (BaseServerSettingsVO) obj;
			if (_description == null) {
				if (other._description != null) {
					return false;
				}
			} else if (!_description.Equals(other._description)) {
				return false;
			}
			if (_events == null) {
				if (other._events != null) {
					return false;
				}
			} else if (!SerializationUtils.ListElementEquals<EventInfoVO>(_events, other._events)) {
				return false;
			}
			if (_language == null) {
				if (other._language != null) {
					return false;
				}
			} else if (!_language.Equals(other._language)) {
				return false;
			}

			return true;
		}

		public override int GetHashCode() {
			unchecked {
				int result = 17;
				// Events are left out of the hash, so instances differing only in their events
				// share a hash code while Equals still tells them apart.
				result = 31 * result + (_description == null ? 0 : _description.GetHashCode());
				result = 31 * result + (_language == null ? 0 : _language.GetHashCode());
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


		virtual public VODynamicType duplicate() {
			ServerSettingsVO vo = (ServerSettingsVO) InstantiationUtil.Instantiate(typeof(ServerSettingsVO));
			vo.duplicated = true;
			initializeDuplicate(vo);
			duplicateValues(vo);
			duplicateSubclassValues(vo);
			return vo;
		}


		/// <summary>
		/// Strings are shared, but each non-null event is duplicated in its own right, and null
		/// slots stay null at the same index.
		/// </summary>
		protected void duplicateValues(ServerSettingsVO duplicate) {
			duplicate._description = _description;
			if (_events != null) {
				int _arraySize = _events.length;
				Vector<EventInfoVO> _arrayClone = new Vector<EventInfoVO>(_arraySize);
				for (int _arrayIndex = 0; _arrayIndex < _arraySize; _arrayIndex++) {
					EventInfoVO _element = _events[_arrayIndex];
					if (_element != null) {
						_element = (EventInfoVO) _element.duplicate();
					}
					_arrayClone[_arrayIndex] = _element;
				}
				duplicate._events = _arrayClone;
			}
			duplicate._language = _language;
		}


		protected void initializeDuplicate(ServerSettingsVO duplicate) {
		}

		protected virtual void duplicateSubclassValues(ServerSettingsVO duplicate)
		{
		}


		virtual public Type serializationType() {
			return typeof(ServerSettingsVO);
		}

		virtual public bool isDuplicated() {
			return duplicated;
		}


	}
}
