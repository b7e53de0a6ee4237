/*
 * Defines an enum-like set of three fixed instances, Delete, Add and Update, with ordinals 0, 1
 * and 2; the private constructor means no other instances exist. byOrdinal and byName map an int
 * or a string back to the shared instance and throw ArgumentException when nothing matches, and
 * values lists the instances in ordinal order. The instances write no bytes themselves: the
 * objects that hold them send the ordinal and rebuild the value with byOrdinal.
 */
namespace com.alvoria.anno.guild
{
	using System;
	using FluorineFx.AMF3;

	public class UpdateGuildOperation : flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		public static readonly UpdateGuildOperation Delete = new UpdateGuildOperation("Delete", 0);
		public static readonly UpdateGuildOperation Add = new UpdateGuildOperation("Add", 1);
		public static readonly UpdateGuildOperation Update = new UpdateGuildOperation("Update", 2);

		private readonly string _name;
		private readonly int _ordinal;

		private UpdateGuildOperation(string name, int ordinal)
		{
			_name = name;
			_ordinal = ordinal;
		}

		/// <summary>
		/// C# runs static initializers in textual order, so the three constants above are set
		/// before makeEnumValues runs; moving this line above them would fill the vector with
		/// nulls.
		/// </summary>
		private static readonly flash.Vector<UpdateGuildOperation> sEnumValues = makeEnumValues();

		public static UpdateGuildOperation byOrdinal(int ordinal)
		{
			if (ordinal == Delete.ordinal)
			{
				return Delete;
			}
			if (ordinal == Add.ordinal)
			{
				return Add;
			}
			if (ordinal == Update.ordinal)
			{
				return Update;
			}
			throw new System.ArgumentException("No UpdateGuildOperation value found for ordinal " + ordinal);
		}

		/// <summary>
		/// Matching uses exact, case-sensitive string equality, so "add" throws ArgumentException;
		/// a null name throws NullReferenceException on the first Equals call.
		/// </summary>
		public static UpdateGuildOperation byName(string name)
		{
			if (name.Equals(Delete.name))
			{
				return Delete;
			}
			if (name.Equals(Add.name))
			{
				return Add;
			}
			if (name.Equals(Update.name))
			{
				return Update;
			}
			throw new System.ArgumentException("No UpdateGuildOperation value found for name " + name);
		}

		private static flash.Vector<UpdateGuildOperation> makeEnumValues()
		{
			flash.Vector<UpdateGuildOperation> result = new flash.Vector<UpdateGuildOperation>(3);
			result[0] = Delete;
			result[1] = Add;
			result[2] = Update;
			return result;
		}

		/// <summary>
		/// Returns the shared vector itself, so any change a caller makes to it is seen by every
		/// other caller.
		/// </summary>
		public static flash.Vector<UpdateGuildOperation> values()
		{
			return sEnumValues;
		}

		public override string toString()
		{
			return name;
		}

		public string name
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

		public Type serializationType()
		{
			return typeof(UpdateGuildOperation);
		}

		/// <summary>
		/// Instances are shared constants, so a copy is the same object, and isDuplicated reports
		/// false.
		/// </summary>
		public VODynamicType duplicate()
		{
			return this;
		}

		public bool isDuplicated()
		{
			return false;
		}

		/// <summary>
		/// Empty on purpose in effect: holders write the ordinal themselves and never call these
		/// methods to carry the value.
		/// </summary>
		public void writeExternal(IDataOutput output)
		{
		}

		public void readExternal(IDataInput input)
		{
		}
	}

}
