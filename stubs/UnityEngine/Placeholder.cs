// Stand-in for the engine (Unity): the blank placeholder that stands for engine content this
// repository does not hold (scenes, prefabs, widgets, atlases, fonts, art). One rule makes it: a
// scene or prefab loaded by name that has no file is a blank GameObject; a project component or a
// collider the code asks of a placeholder (GetComponent/GetComponentInChildren) is added to it
// then (of the one subclass declared beside the asked type that names a component above the
// placeholder, as a list's row names the view that holds the list; else of the asked type), and so
// is a child it asks for (Transform.Find, GetChild) and the parent it asks of a blank object a
// field holds (Transform.parent: a blank object between the two); a component added to a
// placeholder gets its serialized reference fields filled with blank placeholders of their
// declared types (child objects, for a Transform field too, widgets, blank engine art such as
// materials, [Serializable] holders, arrays and lists of blank slots, blank colours for an array of
// colours, empty strings), or the component of that type (not a Transform) on the placeholder or
// above it, or the one it gets later; a component answering a touch the component answers is on
// the placeholder itself, and moves it (its Transform field is the placeholder); of the blank
// objects one component's or holder's fields get, one whose component keeps a component it finds
// itself (a field not serialized) that only one other of them holds stands under that one (a
// list's table in the draggable panel its rows find above them); a prefab's instance fills its
// fields from the top again. No other value is made up.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class Placeholder
	{
		// How deep placeholders fill placeholders' fields; deeper reference fields stay null.
		private const int MAX_DEPTH = 8;

		// How many blank elements an array or list of objects (or colours) gets: a screen's slots
		// (its tabs, its rows per class, its palette) are indexed by the code, and the most any
		// screen indexes is the avatar display's thirteen layer sprites. Arrays
		// and lists of other values and of text stay empty.
		private const int ARRAY_LENGTH = 13;
		private const int MAX_ARRAY_DEPTH = 4;

		private static readonly Dictionary<string, GameObject> sPrefabs = new Dictionary<string, GameObject>();
		private static readonly Dictionary<Type, List<Type>> sSubclasses = new Dictionary<Type, List<Type>>();

		/// A blank GameObject in the scene that follows the placeholder rule.
		public static GameObject create(string name)
		{
			GameObject go = new GameObject(name);
			go.mPlaceholderDepth = 0;
			return go;
		}

		/// A prefab of that name: a blank GameObject outside the scene (it does not wake; its
		/// instances do), the same one for each load; for a component type, that component on it.
		internal static Object prefab(string name, Type type)
		{
			bool component = isProjectBehaviour(type);
			if (type != typeof(GameObject) && !component) return null;
			GameObject go;
			if (!sPrefabs.TryGetValue(name, out go) || go == null)
			{
				go = create(name);
				go.mLoading = true;
				sPrefabs[name] = go;
			}
			return component ? go.GetComponent(type) : go;
		}

		/// A component the code may ask of a placeholder: a script class outside the engine.
		internal static bool isProjectBehaviour(Type type)
		{
			return typeof(MonoBehaviour).IsAssignableFrom(type) && !type.IsAbstract && type.Assembly != typeof(Object).Assembly;
		}

		/// A component a placeholder gets when the code asks for it: a project script, or the
		/// collider a prefab holds.
		internal static bool isAsked(Type type)
		{
			return isProjectBehaviour(type) || typeof(Collider).IsAssignableFrom(type) && !type.IsAbstract;
		}

		/// The component a placeholder gets when the code asks it for a type: the one subclass of
		/// that type (declared beside it) that names the type of a component above the placeholder,
		/// as a list's row names the view whose list holds it (its parent); else the type itself.
		internal static Type implied(GameObject owner, Type type)
		{
			List<Type> subclasses;
			if (!sSubclasses.TryGetValue(type, out subclasses))
			{
				subclasses = new List<Type>();
				foreach (Type sub in type.Assembly.GetTypes())
				{
					if (sub != type && !sub.IsAbstract && type.IsAssignableFrom(sub)) subclasses.Add(sub);
				}
				sSubclasses[type] = subclasses;
			}
			Type found = null;
			foreach (Type sub in subclasses)
			{
				if (!namesAbove(sub, type, owner)) continue;
				if (found != null) return type;
				found = sub;
			}
			return found ?? type;
		}

		private static bool namesAbove(Type sub, Type type, GameObject owner)
		{
			for (Type t = sub; t != type; t = t.BaseType)
			{
				foreach (MemberInfo m in t.GetMembers(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					Type named = m is PropertyInfo p ? p.PropertyType : m is FieldInfo f ? f.FieldType : null;
					if (named == null || !isProjectBehaviour(named)) continue;
					for (Transform above = owner.mTransform.mParent; (object)above != null; above = above.mParent)
					{
						foreach (Component c in above.gameObject.mComponents)
						{
							if (c.GetType() == named) return true;
						}
					}
				}
			}
			return false;
		}

		/// Fills the null serialized reference fields of a component or holder on a placeholder.
		internal static void fill(object target, GameObject owner, int depth)
		{
			List<Component> made = new List<Component>();
			for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsDefined(typeof(HideInInspector), false)) continue;
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
					if (f.GetValue(target) != null) continue;
					object value = touchedWith(target, f.FieldType, owner) ?? blank(f.FieldType, f.Name, owner, depth);
					if (value != null) f.SetValue(target, value);
					if (value is Component c && !(c is Transform) && c.gameObject.mTransform.mParent == owner.mTransform) made.Add(c);
				}
			}
			nest(made, owner);
		}

		// Of the blank objects one holder's fields got, one whose component keeps a component that
		// it finds itself (a field not serialized) and that only one other of them holds, stands
		// under that one, as a list's table stands in the draggable panel it finds above it.
		private static void nest(List<Component> made, GameObject owner)
		{
			foreach (Component inner in made)
			{
				List<Component> outer = made.FindAll(other => other.gameObject != inner.gameObject && finds(inner, other.gameObject));
				Transform t = inner.gameObject.mTransform;
				if (outer.Count != 1 || under(outer[0].gameObject.mTransform, inner.gameObject)) continue;
				owner.mTransform.mChildren.Remove(t);
				t.mParent = outer[0].gameObject.mTransform;
				t.mParent.mChildren.Add(t);
			}
		}

		private static bool finds(Component inner, GameObject other)
		{
			for (Type t = inner.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.NonPublic))
				{
					if (f.IsDefined(typeof(SerializeField), false) || !isProjectBehaviour(f.FieldType) || inner.gameObject.find(f.FieldType) != null) continue;
					if (other.find(f.FieldType) != null) return true;
				}
			}
			return false;
		}

		// A field whose type is that of a component on the placeholder or above it points at that
		// component, as a prefab's references to its parent view do; so types that refer to each
		// other end. A Transform field is an anchor of its own (a blank child), not the owner.
		private static Component onPath(GameObject owner, Type type)
		{
			for (Transform t = owner.mTransform; (object)t != null && t.gameObject.mPlaceholderDepth >= 0; t = t.mParent)
			{
				foreach (Component c in t.gameObject.mComponents)
				{
					if (c.GetType() == type) return c;
				}
			}
			return null;
		}

		// The messages a touch sends to the one object it touches.
		private static readonly string[] TOUCH_MESSAGES = { "OnHover", "OnPress", "OnSelect", "OnClick", "OnDoubleClick", "OnDrag", "OnDrop", "OnScroll", "OnKey", "OnInput", "OnTooltip" };

		// A component field whose type answers a touch the component answers (a drag object of a
		// handle: both OnPress and OnDrag) is on the same object, as only that object gets the
		// touch: it is the component there (added as asked). What such a component moves (its
		// Transform field) is that object.
		private static object touchedWith(object target, Type type, GameObject owner)
		{
			if (!(target is Component)) return null;
			if (type == typeof(Transform))
			{
				foreach (Component c in owner.mComponents)
				{
					if (c != target && hasFieldOf(c.GetType(), target.GetType()) && answersAlike(c.GetType(), target.GetType())) return owner.mTransform;
				}
				return null;
			}
			if (!isProjectBehaviour(type) || !answersAlike(target.GetType(), type)) return null;
			return owner.GetComponent(type);
		}

		private static bool hasFieldOf(Type type, Type field)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (f.FieldType == field) return true;
				}
			}
			return false;
		}

		private static bool answersAlike(Type a, Type b)
		{
			return Array.Exists(TOUCH_MESSAGES, message => answers(a, message) && answers(b, message));
		}

		private static bool answers(Type type, string message)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				if (Array.Exists(t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic), m => m.Name == message)) return true;
			}
			return false;
		}

		/// A component added to a placeholder after its siblings takes the place of the blank
		/// child their fields of its type got, as the scene's references to it would.
		internal static void join(GameObject owner, Component added)
		{
			foreach (Component c in owner.mComponents)
			{
				for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					{
						Component blank = f.FieldType == added.GetType() ? f.GetValue(c) as Component : null;
						if ((object)blank == null || blank == added || !under(blank.transform, owner) || blank.gameObject.name != f.Name) continue;
						f.SetValue(c, added);
						Object.Destroy(blank.gameObject);
					}
				}
			}
		}

		private static bool under(Transform t, GameObject owner)
		{
			for (t = t.mParent; (object)t != null; t = t.mParent)
			{
				if (t == owner.mTransform) return true;
			}
			return false;
		}

		/// A blank child of a placeholder: one its fields hold, or one the code asks of it by
		/// name or index (Transform.Find, GetChild).
		internal static Transform child(GameObject owner, string name, int depth)
		{
			GameObject child = new GameObject(name);
			child.mPlaceholderDepth = depth;
			child.mTransform.mParent = owner.mTransform;
			owner.mTransform.mChildren.Add(child.mTransform);
			return child.mTransform;
		}

		/// The blank parent the code asks of a blank object a field holds: put between the object
		/// and the one it stands under, as a prefab holds a widget in a group of its own. It is a
		/// plain blank object, not a placeholder: nothing is added to it when asked.
		internal static void parent(Transform t)
		{
			t.gameObject.mFieldChild = false;
			Transform above = t.mParent;
			if ((object)above == null) return;
			GameObject holder = new GameObject(t.gameObject.name + " (parent)");
			holder.mTransform.mParent = above;
			above.mChildren[above.mChildren.IndexOf(t)] = holder.mTransform;
			t.mParent = holder.mTransform;
			holder.mTransform.mChildren.Add(t);
		}

		/// Puts the blank objects a placeholder's fields hold under one of them (root), as a
		/// prefab holds its content under the object it switches on and off.
		public static void gather(GameObject owner, GameObject root)
		{
			foreach (Transform t in owner.mTransform.mChildren.ToArray())
			{
				if (!t.gameObject.mFieldChild || t == root.mTransform) continue;
				owner.mTransform.mChildren.Remove(t);
				t.mParent = root.mTransform;
				root.mTransform.mChildren.Add(t);
			}
			Engine.refreshTree(root);
		}

		private static IList blankArray(Type type, Type element, string name, GameObject owner, int depth)
		{
			object first = element == typeof(Color) ? default(Color)
				: depth < MAX_ARRAY_DEPTH && element != typeof(string) ? blank(element, name + "0", owner, depth) : null;
			int length = first == null ? 0 : ARRAY_LENGTH;
			IList slots = type.IsArray ? Array.CreateInstance(element, length) : (IList)Activator.CreateInstance(type);
			for (int i = 0; i < length; i++)
			{
				object slot = i == 0 || element == typeof(Color) ? first : blank(element, name + i, owner, depth);
				if (type.IsArray) slots[i] = slot;
				else slots.Add(slot);
			}
			return slots;
		}

		private static object blank(Type type, string name, GameObject owner, int depth)
		{
			if (type == typeof(string)) return "";
			if (type.IsArray) return blankArray(type, type.GetElementType(), name, owner, depth);
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return blankArray(type, type.GetGenericArguments()[0], name, owner, depth);
			if (depth >= MAX_DEPTH) return null;
			Component up = typeof(Component).IsAssignableFrom(type) && type != typeof(Transform) ? onPath(owner, type) : null;
			if ((object)up != null) return up;
			if (type == typeof(GameObject) || type == typeof(Transform) || (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract))
			{
				GameObject child = Placeholder.child(owner, name, depth + 1).gameObject;
				child.mFieldChild = true;
				if (type == typeof(GameObject)) return child;
				return type == typeof(Transform) ? (object)child.mTransform : child.AddComponent(type);
			}
			if (typeof(Object).IsAssignableFrom(type) && !typeof(Component).IsAssignableFrom(type) && type.Assembly == typeof(Object).Assembly && !type.IsAbstract
				&& type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
			{
				// Art the engine holds (a material, a skin ...): a blank one.
				Object asset = (Object)Activator.CreateInstance(type, true);
				asset.name = name;
				return asset;
			}
			if (type.IsClass && !type.IsAbstract && type.IsDefined(typeof(SerializableAttribute), false) && (type.Namespace == null || !type.Namespace.StartsWith("System")))
			{
				// As the engine does, a holder without a constructor taking nothing is made without one.
				object holder = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
					? Activator.CreateInstance(type, true)
					: RuntimeHelpers.GetUninitializedObject(type);
				fill(holder, owner, depth + 1);
				return holder;
			}
			return null;
		}
	}
}
