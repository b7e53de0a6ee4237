/*
 * Defines the seven quest states as singleton instances in enum style, each with a name, an
 * ordinal matching its index in values(), and a persist id. The three lookups test the states in
 * declaration order and throw ArgumentException when no state matches. Instances are immutable and
 * shared, so duplicate() hands back the same object, and readExternal and writeExternal have empty
 * bodies.
 */
using System;
using flash;
using String = System.String;
using FluorineFx.AMF3;


namespace com.alvoria.anno.quest
{
	public class State : flash.Object, IExternalizable, Duplicable, VODynamicType, System.IEquatable<State>
	{
		private readonly String _name;
		private readonly int _ordinal;
		private readonly int __persistId;
		private State(String name, int ordinal, int persistId)
		{
			_name = name;
			_ordinal = ordinal;
			__persistId = persistId;
		}
		/// <summary>
		/// Compares ordinals rather than references; ordinals are unique, so the result matches
		/// identity for these seven, but a null argument throws NullReferenceException.
		/// </summary>
		public bool Equals(State other)
		{
			return other.ordinal == ordinal;
		}
		/// <summary>
		/// Persist ids run 1, 3, 5, 6, 7, 8, 9, so ids 2 and 4 have no state and byPersistId throws
		/// for them; a persisted id must not be read as an ordinal.
		/// </summary>
		public static readonly State INACTIVE = new State("INACTIVE", 0, 1);
		
		public static readonly State WAIT_FOR_USER_ACCEPT = new State("WAIT_FOR_USER_ACCEPT", 1, 3);
		
		public static readonly State SHOW_DESCRIPTION = new State("SHOW_DESCRIPTION", 2, 5);
		
		public static readonly State RUNNING = new State("RUNNING", 3, 6);
		
		public static readonly State SHOW_REWARDS_WINDOW = new State("SHOW_REWARDS_WINDOW", 4, 7);
		
		public static readonly State QUEST_DONE = new State("QUEST_DONE", 5, 8);
		
		public static readonly State ABORT = new State("ABORT", 6, 9);
		
		public static State byOrdinal(int ordinal)
		{
			if(ordinal == INACTIVE.ordinal) return INACTIVE;
			if(ordinal == WAIT_FOR_USER_ACCEPT.ordinal) return WAIT_FOR_USER_ACCEPT;
			if(ordinal == SHOW_DESCRIPTION.ordinal) return SHOW_DESCRIPTION;
			if(ordinal == RUNNING.ordinal) return RUNNING;
			if(ordinal == SHOW_REWARDS_WINDOW.ordinal) return SHOW_REWARDS_WINDOW;
			if(ordinal == QUEST_DONE.ordinal) return QUEST_DONE;
			if(ordinal == ABORT.ordinal) return ABORT;
			throw new System.ArgumentException("No State value found for ordinal " + ordinal);
		}
		
		/// <summary>
		/// A null name throws NullReferenceException from name.Equals instead of the
		/// ArgumentException below.
		/// </summary>
		public static State byName(String name)
		{
			if(name.Equals(INACTIVE.name)) return INACTIVE;
			if(name.Equals(WAIT_FOR_USER_ACCEPT.name)) return WAIT_FOR_USER_ACCEPT;
			if(name.Equals(SHOW_DESCRIPTION.name)) return SHOW_DESCRIPTION;
			if(name.Equals(RUNNING.name)) return RUNNING;
			if(name.Equals(SHOW_REWARDS_WINDOW.name)) return SHOW_REWARDS_WINDOW;
			if(name.Equals(QUEST_DONE.name)) return QUEST_DONE;
			if(name.Equals(ABORT.name)) return ABORT;
			throw new System.ArgumentException("No State value found for name " + name);
		}
		
		
		public static State byPersistId(int persistId)
		{
			if(persistId == INACTIVE.persistId) return INACTIVE;
			if(persistId == WAIT_FOR_USER_ACCEPT.persistId) return WAIT_FOR_USER_ACCEPT;
			if(persistId == SHOW_DESCRIPTION.persistId) return SHOW_DESCRIPTION;
			if(persistId == RUNNING.persistId) return RUNNING;
			if(persistId == SHOW_REWARDS_WINDOW.persistId) return SHOW_REWARDS_WINDOW;
			if(persistId == QUEST_DONE.persistId) return QUEST_DONE;
			if(persistId == ABORT.persistId) return ABORT;
			throw new System.ArgumentException("No State value found for persistId " + persistId);
		}
		
		private static Vector<State> makeEnumValues()
		{
			Vector<State> result = new Vector<State>(7);
			result[0] = INACTIVE;
			result[1] = WAIT_FOR_USER_ACCEPT;
			result[2] = SHOW_DESCRIPTION;
			result[3] = RUNNING;
			result[4] = SHOW_REWARDS_WINDOW;
			result[5] = QUEST_DONE;
			result[6] = ABORT;
			return result;
		}
		/// <summary>
		/// Must follow the seven state fields, since static initializers run in textual order and
		/// an earlier placement would fill the vector with nulls.
		/// </summary>
		private static readonly Vector<State> sEnumValues = makeEnumValues();
		
		/// <summary>
		/// Returns the same shared vector on every call, not a copy; writing into it changes the
		/// list that every later caller sees.
		/// </summary>
		public static Vector<State> values()
		{
			return sEnumValues;
		}
		
		public override String toString()
		{
			return name;
		}
		
		
		public String name
		{
			get
			{
				return _name;
			}
		}
		
		
		
		public int ordinal
		{
			get
			{
				return _ordinal;
			}
		}
		
		
		
		public int persistId
		{
			get
			{
				return __persistId;
			}
		}
		
		
		
		public System.Type serializationType()
		{
			return typeof(State);
		}
		
		public VODynamicType duplicate()
		{
			return this;
		}

		public bool isDuplicated()
		{
			return false;
		}

		public void writeExternal(IDataOutput output)
		{
		}

		public void readExternal(IDataInput input)
		{
		}
	} // end of class

}

 // end of namespace
