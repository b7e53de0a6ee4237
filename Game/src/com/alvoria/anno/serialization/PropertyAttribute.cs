using System;

namespace com.alvoria.anno.serialization {
	/// <summary>
	/// Marks a value-object property with the name of its field and the wire type the generator
	/// gave it ("int", "boolean", "Number" ...).
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, Inherited = true)]
	public sealed class PropertyAttribute : Attribute {

		private readonly string mName;

		public PropertyAttribute(string name) {
			mName = name;
		}

		public string name {
			get { return mName; }
		}

		public string typeInfo { get; set; }
	}
}
