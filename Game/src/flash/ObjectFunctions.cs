using System;

namespace flash {
	/// <summary>
	/// Property tests on any value, flash Object or plain C# object.
	/// </summary>
	public static class @object {
		/// <summary>
		/// A public field or property of that name on the type.
		/// </summary>
		public static bool hasPropertyOrField(Type type, string name) {
			return type.GetField(name) != null || type.GetProperty(name) != null;
		}
		/// <summary>
		/// A flash Object (and so a Dictionary) answers for itself; any other value answers by its
		/// public fields and properties. Null has no properties.
		/// </summary>
		public static bool hasOwnProperty(object obj, object key) {
			if (obj == null || key == null) {
				return false;
			}
			Object flashObject = obj as Object;
			if (flashObject != null) {
				return flashObject.hasOwnProperty(key);
			}
			return hasPropertyOrField(obj.GetType(), Object.String(key));
		}
	}
}
