using System;
using System.Collections.Generic;
using com.alvoria.anno.component;
using FluorineFx.AMF3;

namespace com.alvoria.anno.serialization {
	/// <summary>
	/// Maps the value-object classes to the short class ids written before each nested object
	/// (see SerializationUtils.writeDynamicObject) and to the class aliases of typed AMF objects.
	/// The explicit ids of ExplicitSerializationFactory come first; every other concrete
	/// VODynamicType class of this assembly gets an id by the order of its full name, so both ends
	/// of a connection built from the same classes agree.
	/// </summary>
	public sealed class SerializationFactory {

		public static readonly SerializationFactory INSTANCE = new SerializationFactory();

		/// <summary>
		/// Lets the AMF layer read a typed object into the class its alias names, as soon as this
		/// assembly is loaded.
		/// </summary>
		[System.Runtime.CompilerServices.ModuleInitializer]
		internal static void registerAliasResolver() {
			ClassAliasRegistry.TypeResolver = alias => INSTANCE.getTypeByAlias(alias);
		}

		private readonly Dictionary<int, Type> mTypeById = new Dictionary<int, Type>();
		private readonly Dictionary<Type, short> mIdByType = new Dictionary<Type, short>();
		private readonly Dictionary<string, Type> mTypeByAlias = new Dictionary<string, Type>(StringComparer.Ordinal);

		private SerializationFactory() {
			List<Type> types = new List<Type>();
			foreach (Type type in typeof(SerializationFactory).Assembly.GetTypes()) {
				if (type.IsClass && !type.IsAbstract && !type.ContainsGenericParameters
				    && typeof(VODynamicType).IsAssignableFrom(type)) {
					types.Add(type);
				}
			}
			types.Sort((a, b) => string.CompareOrdinal(a.FullName, b.FullName));

			short nextId = 1;
			foreach (Type type in types) {
				short id = ExplicitSerializationFactory.getClassIdentifier(type);
				if (id < 0) {
					id = nextId++;
				}
				mTypeById[id] = type;
				mIdByType[type] = id;
				mTypeByAlias[type.FullName] = type;
			}
		}

		/// <summary>
		/// The id of the class the value serializes as (its serializationType), or -1 for a class
		/// without one.
		/// </summary>
		public short getClassIdentifier(object value) {
			VODynamicType dynamicType = value as VODynamicType;
			Type type = dynamicType != null ? dynamicType.serializationType() : value.GetType();
			return getClassIdentifier(type);
		}

		public short getClassIdentifier(Type type) {
			short id;
			return mIdByType.TryGetValue(type, out id) ? id : (short) -1;
		}

		/// <summary>
		/// The class registered under the id, or null.
		/// </summary>
		public Type getType(int classId) {
			Type type;
			return mTypeById.TryGetValue(classId, out type) ? type : null;
		}

		/// <summary>
		/// True iff the id belongs to a component; those carry a header after the id.
		/// </summary>
		public bool isComponent(int classId) {
			Type type = getType(classId);
			return type != null && typeof(ComponentVO).IsAssignableFrom(type);
		}

		/// <summary>
		/// Reads the component header that ComponentVO.writeComponentHeader wrote and returns a new,
		/// still empty component of the class; the caller reads its body.
		/// </summary>
		public VODynamicType readComponent(IDataInput input, int classId) {
			input.readByte();
			return instantiate(classId);
		}

		/// <summary>
		/// A new instance of the class with this id, or null for an unknown id.
		/// </summary>
		public VODynamicType instantiate(int classId) {
			VODynamicType explicitInstance = ExplicitSerializationFactory.instantiate(classId);
			if (explicitInstance != null) {
				return explicitInstance;
			}
			Type type = getType(classId);
			return type == null ? null : InstantiationUtil.Instantiate(type);
		}

		/// <summary>
		/// The class of a typed object's alias as the server writes it (the full class name), or null.
		/// </summary>
		public Type getTypeByAlias(string alias) {
			Type type;
			return alias != null && mTypeByAlias.TryGetValue(alias, out type) ? type : null;
		}

		/// <summary>
		/// A new instance of the class with this alias, or null for an unknown alias.
		/// </summary>
		public VODynamicType instantiate(string alias) {
			Type type = getTypeByAlias(alias);
			return type == null ? null : InstantiationUtil.Instantiate(type);
		}
	}
}
