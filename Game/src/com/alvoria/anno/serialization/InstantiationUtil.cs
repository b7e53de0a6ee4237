using AOT;
using System;

namespace com.alvoria.anno.serialization {
	public static class InstantiationUtil {

		public static VODynamicType Instantiate(Type type) {
			// A class whose only public constructor has defaults for every parameter is made with
			// those defaults.
			if (type.GetConstructor(Type.EmptyTypes) == null) {
				foreach (System.Reflection.ConstructorInfo constructor in type.GetConstructors()) {
					System.Reflection.ParameterInfo[] parameters = constructor.GetParameters();
					if (Array.TrueForAll(parameters, parameter => parameter.HasDefaultValue)) {
						return (VODynamicType) constructor.Invoke(Array.ConvertAll(parameters, parameter => parameter.DefaultValue));
					}
				}
			}
			// Needs a public parameterless constructor and a type that implements VODynamicType,
			// or the call throws.
			return (VODynamicType) Activator.CreateInstance(type);
		}
	}
}
