/*
 * Holds one event's active flag, start, end and name as a value object that can be written to and
 * read from an AMF3 stream, compared by value and copied. Each fluent setter stores a value only
 * when it differs and returns the instance as EventInfoVO so calls chain. writeExternal and
 * readExternal must handle the four fields in the same order. duplicate builds a fresh EventInfoVO
 * and fills it through a fixed sequence of steps that subclasses extend via
 * duplicateSubclassValues.
 */
using System;
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.serversettings {
	public abstract class BaseEventInfoVO : IExternalizable, Duplicable, VODynamicType {
		/// <summary>
		/// Set only on copies made by duplicate and reported by isDuplicated; instances created any
		/// other way keep false.
		/// </summary>
		protected bool duplicated = false;

		private bool _active ;
		private double _end ;
		private string _name ;
		private double _start ;



		protected static SerializationFactory serializationFactory {
			get {
				return SerializationFactory.INSTANCE;
			}
		}

		/// <summary>
		/// Returning this as EventInfoVO lets setters chain; the cast succeeds only when the
		/// runtime instance derives from EventInfoVO.
		/// </summary>
		public EventInfoVO setActive(bool _active) {
			bool change = false;
			if (this._active != _active) {
				this._active = _active;
			}
			return (EventInfoVO)this;
		}
		public bool active {
			get { return _active; }
			set { setActive(value); }
		}
		public EventInfoVO setEnd(double _end) {
			bool change = false;
			if (this._end != _end) {
				this._end = _end;
			}
			return (EventInfoVO)this;
		}
		public double end {
			get { return _end; }
			set { setEnd(value); }
		}
		/// <summary>
		/// A null argument throws ArgumentException before anything changes, so the stored name
		/// stays as it was.
		/// </summary>
		public EventInfoVO setName(string _name) {
			if (_name == null) {
				throw new ArgumentException("name cannot be null");
			}
			bool change = false;
			if (this._name == null) {
				if (_name != null) {
					this._name = _name;
				}
			} else if (change || !this._name.Equals(_name)) {
				this._name = _name;
			}
			return (EventInfoVO)this;
		}
		public string name {
			get { return _name; }
			set { setName(value); }
		}
		public EventInfoVO setStart(double _start) {
			bool change = false;
			if (this._start != _start) {
				this._start = _start;
			}
			return (EventInfoVO)this;
		}
		public double start {
			get { return _start; }
			set { setStart(value); }
		}

		virtual public void writeExternal(IDataOutput output) {
			if (_name == null) {
				throw new ArgumentException("name cannot be null");
			}
			// Field order here is the wire format: readExternal reads active, end, name, start in
			// exactly this order, so reordering either side shifts every later value.
			output.writeBoolean(_active);
			output.writeDouble(_end);
			output.writeUTF(_name);
			output.writeDouble(_start);
		}

		virtual public void readExternal(IDataInput input) {
			_active = input.readBoolean();
			_end = input.readDouble();
			_name = input.readUTF();
			_start = input.readDouble();
		}

		virtual public string toString() {
			return "EventInfoVO [active=" + _active + ", end=" + _end + ", name=" + _name + ", start=" + _start + "]";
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
			// Exact type comparison means an instance of one subclass never equals an instance of
			// another, even with identical fields.
			if (GetType () != obj.GetType ()) {
				return false;
			}
			BaseEventInfoVO other = (BaseEventInfoVO) obj;
			if (_active != other._active) {
				return false;
			}
			// Doubles compare with !=, so an end or start of NaN makes two distinct instances
			// unequal.
			if (_end != other._end) {
				return false;
			}
			if (_name == null) {
				if (other._name != null) {
					return false;
				}
			} else if (!_name.Equals(other._name)) {
				return false;
			}
			if (_start != other._start) {
				return false;
			}

			return true;
		}

		public override int GetHashCode() {
			unchecked {
				int result = 17;
				// With active true, result becomes 31*17+1231 = 1758 before the end hash is folded
				// in; unchecked lets the later multiplications wrap instead of throwing.
				result = 31 * result + (_active ? 1231 : 1237);
				result = 31 * result + _end.GetHashCode();
				result = 31 * result + (_name == null ? 0 : _name.GetHashCode());
				result = 31 * result + _start.GetHashCode();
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
			// Always creates an EventInfoVO, whatever the subclass of this, and marks it
			// duplicated before the init, copy and subclass-hook steps run.
			EventInfoVO vo = (EventInfoVO) InstantiationUtil.Instantiate(typeof(EventInfoVO));
			vo.duplicated = true;
			initializeDuplicate(vo);
			duplicateValues(vo);
			duplicateSubclassValues(vo);
			return vo;
		}


		protected void duplicateValues(EventInfoVO duplicate) {
			duplicate._active = _active;
			duplicate._end = _end;
			// The name string is shared rather than copied; strings are immutable, so the copy
			// cannot alter the original through it.
			duplicate._name = _name;
			duplicate._start = _start;
		}


		protected void initializeDuplicate(EventInfoVO duplicate) {
		}

		protected virtual void duplicateSubclassValues(EventInfoVO duplicate)
		{
		}


		virtual public Type serializationType() {
			return typeof(EventInfoVO);
		}

		virtual public bool isDuplicated() {
			return duplicated;
		}


	}
}
