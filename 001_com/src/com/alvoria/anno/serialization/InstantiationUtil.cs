using AOT;
using System;

namespace com.alvoria.anno.serialization {
	public static class InstantiationUtil {

		public static VODynamicType Instantiate(Type type) {
			// Needs a public parameterless constructor and a type that implements VODynamicType,
			// or the call throws.
			return (VODynamicType) Activator.CreateInstance(type);
		}
	}
}
