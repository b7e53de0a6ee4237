/*
 * Provides a Flash-style dynamic base object and the static helpers callers use for conversion,
 * equality, parsing, enumeration, switch dispatch and usage counts. Each instance keeps a lazily
 * created, string-keyed dictionary of dynamic properties. The indexers, delete, hasOwnProperty and
 * the Object enumerators all work on that one dictionary, while getFieldOrProperty and
 * setFieldOrProperty reach declared members by reflection. Every object-typed conversion goes
 * through cast, which sorts a value by null, undefined or TypeCode and hands it to one of five
 * stateless converters; the numeric converters share tryParseNumber for text. The loose equality
 * helpers reuse those same Number rules, and the 64-bit usage counters are read and reset through
 * Interlocked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;

using RalroTix;


namespace flash {
	public partial class Object {
		/// <summary>
		/// Cache of one Class per CLR type, filled on demand by getDefinitionByType; after the
		/// first lookup of a type, the same Class instance is handed back every time.
		/// </summary>
		static readonly Dictionary<Type, Class> CLASSES = new Dictionary<Type, Class>(Comparers.TYPE);
		/// <summary>
		/// Shared empty dictionary whose Values stand in when an object has no dynamic properties
		/// yet, so the Values property can avoid returning null.
		/// </summary>
		private static readonly Dictionary<string, object> EMPTY_PROPERTIES = new Dictionary<string, object>();
		/// <summary>
		/// The undefined sentinel. The indexers return it for absent keys, and cast, AreEqual and
		/// isNullOrUndefined test for it with ==.
		/// </summary>
		public static readonly Undefined undefined = Undefined.VALUE;

		/// <summary>
		/// Dynamic properties keyed by name. Stays null until the first write through the string
		/// indexer or setProperties, so each reader below checks for null first.
		/// </summary>
		private Dictionary<string, object> mProperties;

		/// <summary>
		/// Converters hold no fields, so one shared instance per target type serves every cast call
		/// on every thread.
		/// </summary>
		private static readonly BooleanConverter BOOLEAN_CONVERTER = new BooleanConverter();
		private static readonly IntConverter INT_CONVERTER = new IntConverter();
		private static readonly UintConverter UINT_CONVERTER = new UintConverter();
		private static readonly NumberConverter NUMBER_CONVERTER = new NumberConverter();
		private static readonly StringConverter STRING_CONVERTER = new StringConverter();

		/// <summary>
		/// Each delegate binds to the object-taking overload, so passing one of them gives the full
		/// cast dispatch, including the separate null and undefined results.
		/// </summary>
		protected static readonly Func<object, bool> OBJECT_TO_BOOLEAN = @bool;
		protected static readonly Func<object, int> OBJECT_TO_INT = @int;
		protected static readonly Func<object, uint> OBJECT_TO_UINT = @uint;
		protected static readonly Func<object, double> OBJECT_TO_NUMBER = Number;
		protected static readonly Func<object, string> OBJECT_TO_STRING = String;

		/// <summary>
		/// Shared empty list whose enumerator replaces a null Array or IList, so a loop over null
		/// runs zero times instead of throwing.
		/// </summary>
		private static readonly List<object> EMPTY_LIST = new List<object>();

		/// <summary>
		/// An explicit static constructor keeps the type from being marked beforefieldinit, so the
		/// static initializers above run exactly when the class is first used.
		/// </summary>
		static Object() {
		}
		/// <summary>
		/// Returns the CLR full name of the runtime type, namespace included; a null obj throws
		/// NullReferenceException.
		/// </summary>
		public static string getQualifiedClassName(object obj){
			return obj.GetType().FullName;
		}
		/// <summary>
		/// Works from the instance's runtime type, not from any name, and returns the same cached
		/// Class that a lookup of that type by name would give.
		/// </summary>
		public static Class getDefinitionByName(object obj){
			return getDefinitionByType(obj.GetType());
		}
		/// <summary>
		/// Type.GetType resolves a bare full name only for types in the calling assembly or
		/// mscorlib; other types need an assembly-qualified name, and an unresolved name gives
		/// null.
		/// </summary>
		public static Class getDefinitionByName(string name){
			return getDefinitionByType(Type.GetType(name));
		}
		/// <summary>
		/// Creates and stores the Class on the first request for a type. Its factory calls
		/// Activator.CreateInstance, which needs a public parameterless constructor, and then casts
		/// the result to Object; a type that does not derive from Object makes the factory throw
		/// InvalidCastException when it runs, not here.
		/// </summary>
		private static Class getDefinitionByType(Type type) {
			Class definition;
			if (!CLASSES.TryGetValue(type, out definition)) {
				definition = new Class(() => {
					return (Object)Activator.CreateInstance(type);
				});
				CLASSES[type] = definition;
			}
			return definition;
		}
		/**
		 * Used in the service provider API to set the Object's internal Dictionary. The API creates the dictionary
		 * with the desired capacity. Without specifying the capacity, the dictionary would need to be copied each time
		 * a dynamic property is added.
		 */
		internal void setProperties(Dictionary<string, object> properties) {
			// Replaces any existing dictionary outright: dynamic properties set earlier are
			// dropped, not merged, and the caller's dictionary object becomes this instance's
			// storage.
			mProperties = properties;
		}
		/// <summary>
		/// Unlike getValuesCollection, this never returns null: an object without dynamic
		/// properties yields the shared empty collection.
		/// </summary>
		public virtual Dictionary<string, object>.ValueCollection Values {
			get {
				return mProperties != null ? mProperties.Values : EMPTY_PROPERTIES.Values;
			}
		}
		/// <summary>
		/// Keys go through toString, so any two Object keys whose toString gives the same text
		/// reach the same slot; a null key throws NullReferenceException.
		/// </summary>
		public virtual object this[Object key] {
			get {
				return this[key.toString()];
			}
			set {
				this[key.toString()] = value;
			}
		}
		/// <summary>
		/// Integer keys are turned into text with flash.Number.toString and land in the same
		/// dictionary as string keys, sharing a slot with whatever text that method produces.
		/// </summary>
		public virtual object this[long key] {
			get {
				return this[flash.Number.toString(key)];
			}
			set {
				this[flash.Number.toString(key)] = value;
			}
		}
		/// <summary>
		/// Reading never creates the dictionary: a missing dictionary and an absent key both give
		/// undefined, not null. Writing creates the dictionary on demand with Comparers.STRING and
		/// overwrites any earlier value; storing undefined keeps the key present, which delete does
		/// not.
		/// </summary>
		public virtual object this[string key] {
			get {
				object value;
				if (mProperties != null && mProperties.TryGetValue(key, out value)) {
					return value;
				}
				return undefined;
			}
			set {
				if (mProperties == null) {
					mProperties = new Dictionary<string, object>(Comparers.STRING);
				}
				mProperties[key] = value;
			}
		}

		/// <summary>
		/// Returns the text from toString, not a number, so a plain Object's valueOf compares and
		/// concatenates as a string.
		/// </summary>
		public object valueOf() {
			return this.toString();
		}

		public virtual bool hasOwnProperty(object v) {
			string name = String(v);
			if (null == name) { return false; }
			return hasKeyInProperties(name) || @object.hasPropertyOrField(GetType(), name);
		}
		/// <summary>
		/// Returns null, not an empty collection, when no dynamic property was ever set; Values is
		/// the variant that avoids null.
		/// </summary>
		public System.Collections.Generic.ICollection<object> getValuesCollection() {
			return (mProperties == null) ? null : mProperties.Values;
		}
		protected virtual void delete(int value) {
			this.delete(flash.@int.toString(value));
		}
		protected virtual void delete(long value) {
			this.delete(flash.Number.toString(value));
		}
		/// <summary>
		/// The presence check also covers a null dictionary, so deleting from an object that never
		/// had dynamic properties does nothing instead of throwing. Declared fields and properties
		/// cannot be removed this way.
		/// </summary>
		protected virtual void delete(string key) {
			if (hasKeyInProperties(key)) {
				mProperties.Remove(key);
			}
		}

		/// <summary>
		/// False when the dictionary was never created.
		/// </summary>
		private bool hasKeyInProperties(string name) {
			return (mProperties != null) && mProperties.ContainsKey(name);
		}

		/// <summary>
		/// Ignores the dynamic dictionary and asks the declared type by reflection. GetField and
		/// GetProperty without binding flags see public members only, instance or static, and a
		/// field wins over a property of the same name. When neither exists, this throws
		/// ReferenceError rather than returning undefined.
		/// </summary>
		protected object getFieldOrProperty(string name) {
			Type type = GetType();
			FieldInfo field = type.GetField(name);
			if (field != null) {
				return field.GetValue(this);
			}
			PropertyInfo property = type.GetProperty(name);
			if (property != null) {
				return property.GetValue(this, null);
			}
			throw new ReferenceError("Cannot get Field or Property: " + name, 0);
		}

		/// <summary>
		/// The write counterpart of getFieldOrProperty. The value is not converted: SetValue throws
		/// ArgumentException when its type does not fit the member, and a property without a public
		/// setter also throws.
		/// </summary>
		protected void setFieldOrProperty(string name, object value) {
			Type type = GetType();
			FieldInfo field = type.GetField(name);
			if (field != null) {
				field.SetValue(this, value);
				return;
			}
			PropertyInfo property = type.GetProperty(name);
			if (property != null) {
				property.SetValue(this, value, null);
				return;
			}
			throw new ReferenceError("Cannot set Field or Property: " + name, 0);
		}

		// ==========
		// Conversion
		// ==========
		public static bool @bool(int i) { return (0 != i); }
		public static bool @bool(uint u) { return (0 != u); }
		public static bool @bool(bool b) { return b; }
		public static bool @bool(double n) { return !flash.Number.isNanOrZero(n); }
		/// <summary>
		/// Any other value goes through cast with BooleanConverter: strings are true whenever
		/// non-empty, so "false" and "0" are both true, and any non-null non-primitive object is
		/// true.
		/// </summary>
		public static bool @bool(object obj) { return cast(BOOLEAN_CONVERTER, obj); }
		public static bool Boolean(int i) { return (0 != i); }
		public static bool Boolean(uint u) { return (0 != u); }
		public static bool Boolean(bool b) { return b; }
		public static bool Boolean(double n) { return !flash.Number.isNanOrZero(n); }
		public static bool Boolean(object obj) { return cast(BOOLEAN_CONVERTER, obj); }

		public static int @int(int i) { return i; }
		/// <summary>
		/// The cast reinterprets the 32 bits, so 4294967295u becomes -1 and 2147483648u becomes
		/// -2147483648.
		/// </summary>
		public static int @int(uint u) { return (int)u; }
		public static int @int(bool b) { return b ? 1 : 0; }
		/// <summary>
		/// Doubles go through IntConverter.Number: values passing flash.Number.isInIntRange are
		/// truncated toward zero, so 3.7 gives 3 and -3.7 gives -3; NaN and infinities give 0;
		/// anything else goes to flash.Number.toEcmaInt.
		/// </summary>
		public static int @int(double n) { return INT_CONVERTER.Number(n); }
		/// <summary>
		/// Strings parse through tryParseNumber, so "0x1F" gives 31 and "12abc" gives 0; null,
		/// undefined and non-primitive objects give 0.
		/// </summary>
		public static int @int(object obj) { return cast(INT_CONVERTER, obj); }

		/// <summary>
		/// The same reinterpretation in reverse: -1 becomes 4294967295.
		/// </summary>
		public static uint @uint(int i) { return (uint)i; }
		public static uint @uint(uint u) { return u; }
		public static uint @uint(bool b) { return (b ? 1 : (uint)0); }
		/// <summary>
		/// Same path as the int version, with flash.Number.isInUintRange and
		/// flash.Number.toEcmaUint in place of the int range test and wrap.
		/// </summary>
		public static uint @uint(double n) { return UINT_CONVERTER.Number(n); }
		public static uint @uint(object obj) { return cast(UINT_CONVERTER, obj); }

		public static double @double(int i) { return i; }
		public static double @double(uint u) { return u; }
		public static double @double(bool b) { return b ? 1.0 : 0.0; }
		public static double @double(double n) { return n; }
		/// <summary>
		/// Object input uses NumberConverter, where null gives 0 but undefined gives NaN, an empty
		/// string gives 0, and unreadable text or a non-primitive object gives NaN.
		/// </summary>
		public static double @double(object obj) { return cast(NUMBER_CONVERTER, obj); }

		public static double Number(int i) { return i; }
		public static double Number(uint u) { return u; }
		public static double Number(bool b) { return b ? 1.0 : 0.0; }
		public static double Number(double n) { return n; }
		public static double Number(object obj) { return cast(NUMBER_CONVERTER, obj); }

		public static string @string(int i) { return E.toString(i); }
		public static string @string(uint u) { return E.toString(u); }
		/// <summary>
		/// Booleans use the lowercase literals "true" and "false", not bool.ToString's "True" and
		/// "False".
		/// </summary>
		public static string @string(bool b) { return b ? "true" : "false"; }
		public static string @string(double n) { return n.ToString(E.INVARIANT_CULTURE); }
		/// <summary>
		/// Object input uses StringConverter: null gives "null", undefined gives "undefined",
		/// strings pass through unchanged, and other objects give their ToString, which for an
		/// Object is its virtual toString.
		/// </summary>
		public static string @string(object obj) { return cast(STRING_CONVERTER, obj); }
		public static string @string(string s) { return s; }
		public static string String(int i) { return E.toString(i); }
		public static string String(uint u) { return E.toString(u); }
		public static string String(bool b) { return b ? "true" : "false"; }
		public static string String(double n) { return n.ToString(E.INVARIANT_CULTURE); }
		public static string String(object obj) { return cast(STRING_CONVERTER, obj); }
		public static string String(string s) { return s; }

		// =============================================
		// Special conversions for internal use: Given object that is known to be either
		// String or Number, convert if it is String.  Possibly generalize to other use.
		internal static double internalStringOrNumberToNumber(object obj) {
			// Unlike Number(object), both null and undefined give NaN here, where Number(null)
			// gives 0. Int, uint and double pass through, and every type besides those and string
			// gives NaN.
			if (isNullOrUndefined(obj)) {
				return double.NaN;
			}
			switch (Type.GetTypeCode(obj.GetType())) {
				case TypeCode.Int32:
					return (int)obj;
				case TypeCode.UInt32:
					return (uint)obj;
				case TypeCode.Double:
					return (double)obj;
				case TypeCode.String: { // Decimal, float, hexadecimal, infinity, or -infinity constants
					string s = (string)obj;
					// The length test sends "" to NaN, whereas NumberConverter.String maps it to
					// 0; non-empty text reuses that converter, so "Infinity", "0x10" and "1e3" are
					// accepted.
					if (s.Length > 0) {
						return NUMBER_CONVERTER.String(s);
					}
					// Fall through to NaN converter below
					break;
				}
				// Other types fall through to NaN converter below
			}
			return double.NaN;
		}

		/// <summary>
		/// Order matters: null and undefined are tested before the TypeCode switch, because GetType
		/// on null would throw and undefined would otherwise be treated as a plain object.
		/// TypeCode.Object covers every class and every struct without its own code. Boxed long,
		/// float, char, byte, decimal and other primitives reach the ArgumentError, so a boxed 5L
		/// throws rather than converting.
		/// </summary>
		private static T cast<T>(IConverter<T> converter, object obj) {
			if (obj == null) {
				return converter.Null();
			}
			if (obj == undefined) {
				return converter.Undefined();
			}
			switch (Type.GetTypeCode(obj.GetType())) {
				case TypeCode.Boolean:
					return converter.Boolean((bool)obj);
				case TypeCode.Int32:
					return converter.Int((int)obj);
				case TypeCode.UInt32:
					return converter.Uint((uint)obj);
				case TypeCode.Double:
					return converter.Number((double)obj);
				case TypeCode.String:
					return converter.String((string)obj);
				case TypeCode.Object:
					return converter.Object(obj);
			}
			throw new ArgumentError(string.Format("flash.cast<{0}>({1}): INVALID ARGUMENT TYPE '{2}'", typeof(T), obj, obj.GetType()), 0);
		}

		/*
			 * * This method performs a Flash-compatible parse of string s,
			 * * writing parsed value to result, and returning true on success
			 * * or returning false on failure.
			 * * It delegates to the routines tryParseFloat() and tryParseHex().
			 */
		private static bool tryParseNumber(string s, out double result) {
			// Decimal text is tried first, and the hex path runs only if that fails and a 0x or 0X
			// marker is present. After trimming, a leading '-' skips three characters, the sign
			// plus the marker, and negates the result; otherwise two characters are skipped. For
			// example, " -0x10 " trims to "-0x10", parses "10" as 16 and yields -16, while "0x1F"
			// yields 31.
			if (tryParseFloat(s, out result)) {
				return true;
			}
			if (!isHexadecimalCandidate(s)) { // Not hexadecimal
				return false;
			}
			ulong hexValue;
			string trimmed = s.Trim();
			if (trimmed[0] == '-') {
				if (tryParseHex(trimmed.Substring(3), out hexValue)) {
					// The ulong is widened to double before negation, so values above 2^53 lose
					// their low bits at this step.
					double magnitude = hexValue;
					result = -magnitude;
					return true;
				}
			}
			else if (tryParseHex(trimmed.Substring(2), out hexValue)) {
				result = hexValue;
				return true;
			}
			return false;
		}

		/*
			 * * This method performs a Flash-compatible parse of string s,
			 * * writing parsed value to result, and returning true on success
			 * * or returning false on failure.
			 */
		private static bool tryParseFloat(string s, out double result) {
			// Allows leading and trailing blanks, a sign, a decimal point and an exponent, so "
			// -1.5e2 " gives -150. Thousands separators and hex are not allowed, so "1,000" and
			// "0x10" fail here and the caller's hex check decides.
			return Double.TryParse(s,
				NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent,
				E.INVARIANT_CULTURE,
				out result);
		}

		/*
			 * * This method performs a Flash-compatible parse of string s,
			 * * writing parsed value to result, and returning true on success
			 * * or returning false on failure.
			 */
		private static bool tryParseHex(string s, out ulong result) {
			// AllowHexSpecifier accepts bare hex digits only, with no 0x prefix and no sign, which
			// is why tryParseNumber strips both first; a value wider than 64 bits fails.
			return UInt64.TryParse(s, NumberStyles.AllowHexSpecifier | NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite, E.INVARIANT_CULTURE, out result);
		}

		private static bool isHexadecimalCandidate(string s) {
			// A quick screen: the marker may sit anywhere, so text like "10x" passes here, and
			// tryParseHex then rejects what is left after the prefix is skipped.
			return s.Contains("0x") || s.Contains("0X");
		}

		/// <summary>
		/// Same-type pairs compare directly, and a double NaN never equals itself. Mixed bool,
		/// double and string pairs are always strictly unequal, with no conversion attempted.
		/// </summary>
		public static bool AreStrictEqual(int i, int j) { return i == j; }
		public static bool AreStrictEqual(uint u, uint v) { return u == v; }
		public static bool AreStrictEqual(bool a, bool b) { return a == b; }
		public static bool AreStrictEqual(double x, double y) { return x == y; }
		public static bool AreStrictEqual(bool a, double y) { return false; }
		public static bool AreStrictEqual(double x, bool b) { return false; }
		public static bool AreStrictEqual(double x, string t) { return false; }
		public static bool AreStrictEqual(string s, double y) { return false; }
		public static bool AreStrictEqual(bool a, string t) { return false; }
		public static bool AreStrictEqual(string s, bool b) { return false; }

		public static bool AreNotStrictEqual(int i, int j) { return i != j; }
		public static bool AreNotStrictEqual(uint u, uint v) { return u != v; }
		public static bool AreNotStrictEqual(bool a, bool b) { return a != b; }
		public static bool AreNotStrictEqual(double x, double y) { return x != y; }
		public static bool AreNotStrictEqual(bool a, double y) { return true; }
		public static bool AreNotStrictEqual(double x, bool b) { return true; }
		public static bool AreNotStrictEqual(double x, string t) { return true; }
		public static bool AreNotStrictEqual(string s, double y) { return true; }
		public static bool AreNotStrictEqual(bool a, string t) { return true; }
		public static bool AreNotStrictEqual(string s, bool b) { return true; }

		/// <summary>
		/// Loose equality between a bool and a double turns the bool into 1 or 0 first, so
		/// AreEqual(true, 1.0) is true and so is AreEqual(false, -0.0).
		/// </summary>
		public static bool AreEqual(int i, int j) { return i == j; }
		public static bool AreEqual(uint u, uint v) { return u == v; }
		public static bool AreEqual(bool a, bool b) { return a == b; }
		public static bool AreEqual(double x, double y) { return x == y; }
		public static bool AreEqual(bool a, double y) { return Number(a) == y; }
		public static bool AreEqual(double x, bool b) { return x == Number(b); }


		public static bool AreNotEqual(int i, int j) { return i != j; }
		public static bool AreNotEqual(uint u, uint v) { return u != v; }
		public static bool AreNotEqual(bool a, bool b) { return a != b; }
		public static bool AreNotEqual(double x, double y) { return x != y; }
		public static bool AreNotEqual(bool a, double y) { return Number(a) != y; }
		public static bool AreNotEqual(double x, bool b) { return x != Number(b); }
		/// <summary>
		/// Each negation inverts the matching AreEqual overload, so null handling and conversions
		/// stay the same in both directions.
		/// </summary>
		public static bool AreNotEqual(object p, double y) { return !AreEqual(p, y); }
		public static bool AreNotEqual(double x, object q) { return !AreEqual(x, q); }
		public static bool AreNotEqual(object p, bool b) { return !AreEqual(p, b); }
		public static bool AreNotEqual(bool a, object q) { return !AreEqual(a, q); }

		/// <summary>
		/// A null operand is unequal to every double. undefined passes the null test but converts
		/// to NaN, so it is unequal too. Strings go through Number, so AreEqual("0x10", 16.0) is
		/// true.
		/// </summary>
		public static bool AreEqual(object p, double y) { return p != null && Number(p) == y; }
		public static bool AreEqual(double x, object q) { return q != null && x == Number(q); }
		/// <summary>
		/// Both sides become numbers, so AreEqual("1", true) is true while AreEqual("true", true)
		/// is false, because "true" converts to NaN.
		/// </summary>
		public static bool AreEqual(object p, bool b) { return p != null && Number(p) == Number(b); }
		public static bool AreEqual(bool a, object q) { return q != null && Number(a) == Number(q); }

		public static bool AreNotStrictEqual(object p, object q) { return !AreStrictEqual(p, q); }

		/// <summary>
		/// Two nulls are the only null match, so null and undefined are different here, unlike in
		/// AreEqual. NaN is screened before the reference test, so a boxed NaN compared with itself
		/// is still unequal. After that, the same reference, a NumberHelper.equals match and
		/// finally p.Equals(q) each count as equal.
		/// </summary>
		public static bool AreStrictEqual(object p, object q) {
			if (p == null && q == null) { return true; }
			if (p == null || q == null) { return false; }

			NumberHelper pNumber = new NumberHelper(p);
			NumberHelper qNumber = new NumberHelper(q);
			// NaN is never equal to anything
			if (pNumber.isNaN() || qNumber.isNaN()) { return false; }
			if(p == q) { return true; }
			if(NumberHelper.equals(ref pNumber,ref qNumber)) { return true; }
			return p.Equals(q);
		}

		public static bool AreNotEqual(object p, object q) { return !AreEqual(p, q); }
		/// <summary>
		/// null and undefined equal each other, and a null operand against anything else is
		/// unequal. When one side is a number or boolean, the other side is converted with Number.
		/// For example, AreEqual("5", 5) takes the qNumber branch and compares 5 with Number("5"),
		/// which is 5; undefined against a number converts to NaN and is unequal.
		/// </summary>
		public static bool AreEqual(object p, object q) {
			if (isNullOrUndefined(p) && isNullOrUndefined(q)) { return true; }
			if (p == null || q == null) { return false; }
			NumberHelper pNumber = new NumberHelper(p);
			NumberHelper qNumber = new NumberHelper(q);
			// NaN is never equal to anything
			if (pNumber.isNaN() || qNumber.isNaN()) { return false; }
			if(p == q || NumberHelper.equals(ref pNumber,ref qNumber)) { return true; }
			if (pNumber.isNumberOrBoolean()) {
				return pNumber.number == Number(q);
			}
			if (qNumber.isNumberOrBoolean()) {
				return qNumber.number == Number(p);
			}
			return p.Equals(q);
		}

		/// <summary>
		/// Used wherever null and undefined must act alike; cast and AreStrictEqual keep them apart
		/// instead.
		/// </summary>
		internal static bool isNullOrUndefined(object obj) {
			return (null == obj) || (undefined == obj);
		}
		/// <summary>
		/// Milliseconds since startup from UnityEngine.Time.realtimeSinceStartup, which is not
		/// scaled by Time.timeScale. The product is truncated, so 12.3456 s gives 12345. An int
		/// holds about 24.8 days of milliseconds.
		/// </summary>
		public static int getTimer() {
			const double fMsPerS = 1000;
			return (int)(fMsPerS * UnityEngine.Time.realtimeSinceStartup); // seconds to milliseconds	
		}
		/// <summary>
		/// Same source without truncation. A float keeps whole-millisecond steps only up to 2^24
		/// ms, about 4.7 hours, after which values advance in coarser steps.
		/// </summary>
		public static float getTimerFloat() {
			const float fMsPerS = 1000;
			return fMsPerS * UnityEngine.Time.realtimeSinceStartup; // seconds to milliseconds	
		}

		/// <summary>
		/// For a Vector, for-each and for-in both yield the elements, not indices, and a null
		/// vector iterates nothing through Vector&lt;T&gt;.EMPTY_LIST. These struct enumerators are
		/// advanced by the ref-taking GetValueFromEnumerator overloads below.
		/// </summary>
		public static List<T>.Enumerator GetForEachEnumerator<T>(flash.Vector<T> vector) {
			return (vector != null) ? vector.GetEnumerator() : flash.Vector<T>.EMPTY_LIST.GetEnumerator();
		}
		public static List<T>.Enumerator GetForInEnumerator<T>(flash.Vector<T> vector) {
			return (vector != null) ? vector.GetEnumerator() : flash.Vector<T>.EMPTY_LIST.GetEnumerator();
		}
		/// <summary>
		/// Array and IList follow the same rule: both loop kinds walk the element list, and null
		/// uses the shared EMPTY_LIST.
		/// </summary>
		public static List<object>.Enumerator GetForEachEnumerator(Array array) {
			return (null != array) ? array.GetEnumerator() : EMPTY_LIST.GetEnumerator();
		}
		public static List<object>.Enumerator GetForInEnumerator(Array array) {
			return (null != array) ? array.GetEnumerator() : EMPTY_LIST.GetEnumerator();
		}
		/// <summary>
		/// For a flash.utils.Dictionary, for-each walks the values of its internal dictionary and
		/// for-in walks the keys. dict is dereferenced directly, so a null dict throws
		/// NullReferenceException.
		/// </summary>
		public static ValuesEnumerator<object> GetForEachEnumerator(flash.utils.Dictionary dict) {
			return new ValuesEnumerator<object>(dict.getInternalDict());
		}
		public static KeysEnumerator<object> GetForInEnumerator(flash.utils.Dictionary dict) {
			return new KeysEnumerator<object>(dict.getInternalDict());
		}
		/// <summary>
		/// For a plain Object, iteration covers only dynamic properties, not declared fields or
		/// properties. mProperties is handed over as it is, so it may be null when the object never
		/// had dynamic properties, and a null obj throws.
		/// </summary>
		public static ValuesEnumerator<string> GetForEachEnumerator(Object obj) {
			return new ValuesEnumerator<string>(obj.mProperties);
		}
		public static KeysEnumerator<string> GetForInEnumerator(Object obj) {
			return new KeysEnumerator<string>(obj.mProperties);
		}
		public static List<object>.Enumerator GetForEachEnumerator(mx.collections.IList list) {
			return (null != list) ? (list.getInternalList()).GetEnumerator() : EMPTY_LIST.GetEnumerator();
		}
		public static List<object>.Enumerator GetForInEnumerator(mx.collections.IList list) {
			return (null != list) ? (list.getInternalList()).GetEnumerator() : EMPTY_LIST.GetEnumerator();
		}

		/// <summary>
		/// Long keys use flash.Number.toString, the same conversion as the long indexer, so a pair
		/// made from 3 names the slot that this[3] uses.
		/// </summary>
		public static KeyValuePair<string, object> MakePair(string key, object value) {
			return new KeyValuePair<string, object>(key, value);
		}
		public static KeyValuePair<string, object> MakePair(long key, object value) {
			return new KeyValuePair<string, object>(flash.Number.toString(key), value);
		}
		/// <summary>
		/// Null is never an instance. Otherwise the runtime type must equal type, derive from it or
		/// implement it, as IsAssignableFrom decides.
		/// </summary>
		public static bool instanceof(object obj, Type type) {
			return (obj != null) && type.IsAssignableFrom(obj.GetType());
		}
		/// <summary>
		/// Each static form calls the virtual instance delete, so subclass overrides apply; a null
		/// obj throws NullReferenceException.
		/// </summary>
		public static void delete(Object obj, string key) {
			obj.delete(key);
		}
		public static void delete(Object obj, int value) {
			obj.delete(value);
		}
		public static void delete(Object obj, long value) {
			obj.delete(value);
		}
		public static uint UnsignedRightShift(double value, int shiftCount) {
			return @uint(value) >> (shiftCount & 0x1f);
		}
		public static Vector<T> Vector<T>(Array a) {
			return new Vector<T>(a);
		}

		public static bool @in(object key, object obj) {
			return flash.@object.hasOwnProperty(obj, key);
		}
		public static bool isNaN(double num) { return double.IsNaN(num); }
		/// <summary>
		/// The object is cast to string, so a non-string argument throws InvalidCastException, and
		/// a null reaches the overload below, where Trim throws NullReferenceException.
		/// </summary>
		public static int parseInt(object obj) { return parseInt((string)obj, 0); }
		public static int parseInt(string str){
			return parseInt(str, 0);
		}
		/// <summary>
		/// Radix 0 means base 10, with a 0x or 0X prefix switching to 16; an explicit radix outside
		/// 2 to 36 returns 0. The sign is taken before the prefix, and digits are then read up to
		/// the first character isDigitForRadix rejects, with the rest ignored. For example, "
		/// -0x1Fz" trims to "-0x1Fz", gets sign -1, the prefix sets radix 16, 'z' ends the digits
		/// at "1F", and the result is -31.
		/// </summary>
		public static int parseInt(string str, int radix){
			string trimmed = str.Trim();
			int sign = 1;
			if (E.hasChars(trimmed)) {
				switch(trimmed[0]) {
				case '-': sign = -1; goto case '+';
				case '+': trimmed = trimmed.Remove(0,1); break;
				}
			}
			int effectiveRadix = radix;
			// skipHex stays true only for radix 0 or 16, and only then is a leading 0x or 0X
			// removed below.
			bool skipHex = true;
			if(0 != effectiveRadix) {
				if(2 > effectiveRadix || 36 < effectiveRadix) { return 0; }
				if(16 != effectiveRadix) { skipHex = false; }
			} else { effectiveRadix = 10; }
			if (skipHex && (2 <= trimmed.Length) && ('0' == trimmed[0])) {
				switch(trimmed[1]) {
				case 'x':
				case 'X': trimmed = trimmed.Remove(0,2); effectiveRadix = 16; break;
				}
			}
			// limiter is -1 when every character is a digit; otherwise the text is cut there, so
			// "12px" becomes "12". If nothing is left, as with "px" or "", the result is 0.
			int limiter = findFirstNonRadixDigit(trimmed,effectiveRadix);
			string subject = trimmed;
			if (0 <= limiter) { subject = trimmed.Remove(limiter); }
			if (E.isNullOrEmpty(subject)) {
				return 0;
			}
			// Convert.ToInt32 with a base accepts only 2, 8, 10 and 16, so any other radix that
			// got this far throws and the catch returns 0, as it does for values too large for an
			// int. In base 16 it reads eight hex digits as raw bits, so "FFFFFFFF" gives -1 before
			// the sign is applied.
			try {
				return sign * Convert.ToInt32(subject, effectiveRadix);
			}
			catch(Exception) {
				return 0;
			}
		}
		/// <summary>
		/// Returns the index of the first character outside the radix, or -1 when the whole string
		/// qualifies, including an empty one.
		/// </summary>
		private static int findFirstNonRadixDigit(string s,int radix){
			for(int i = 0; i < s.Length; ++i) {
				if(!isDigitForRadix(s[i],radix)) {
					return i;
				}
			}
			return -1; // All digits (possibly none)
		}
		/// <summary>
		/// Accepts digits in bands: '0' and '1' from radix 2, '2' and '3' from 4, '4' to '7' from
		/// 8, '8' and '9' from 10, and the letters a to f in either case from 16. No letter after f
		/// is accepted for any radix.
		/// </summary>
		private static bool isDigitForRadix(char c,int radix){
			switch(c){
			case '0': case '1':
				return (2<=radix);
			case '2': case '3':
				return (4<=radix);
			case '4': case '5': case '6': case '7':
				return (8<=radix);
			case '8': case '9':
				return (10<=radix);
			case 'A': case 'B': case 'C': case 'D': case 'E': case 'F':
			case 'a': case 'b': case 'c': case 'd': case 'e': case 'f':
				return (16<=radix);
			default: return false;
			}
		}
		public static void trace(string s) {
		}
		/// <summary>
		/// Only null or empty input gives NaN. Other text goes to Double.Parse with the default
		/// float styles under the invariant culture, which reads the whole string and throws
		/// FormatException for text such as "3.5px" instead of stopping at the first bad character.
		/// </summary>
		public static double parseFloat(string str) {
			if (!string.IsNullOrEmpty(str)) {
				return Double.Parse(str, CultureInfo.InvariantCulture);
			}
			return Double.NaN;
		}
		/// <summary>
		/// A non-string object throws InvalidCastException at the cast; null reaches the overload
		/// above and gives NaN.
		/// </summary>
		public static double parseFloat(object obj) { return parseFloat((string)obj); }
		/// <summary>
		/// Appends sep before every element except the first and writes nothing for null or
		/// undefined elements, so [1, null, "a"] joined with "," gives "1,,a". Other elements go
		/// through String, so an Object contributes its toString.
		/// </summary>
		protected static string joinListElements(IList list, string sep) {
			System.Text.StringBuilder sb = makeStringBuilder();
			string separator = string.Empty;
			for (int i = 0; i < list.Count; ++i) {
				sb.Append(separator);
				object element = list[i];
				if (!isNullOrUndefined(element)) { sb.Append(String(element)); }
				separator = sep;
			}
			return sb.ToString();
		}
		/// <summary>
		/// One builder per thread. It is created lazily in makeStringBuilder instead of by an
		/// initializer, because a ThreadStatic initializer runs only on the thread that initializes
		/// the class and other threads would see null.
		/// </summary>
		[ThreadStatic]
		private static System.Text.StringBuilder sStringBuilder;
		/// <summary>
		/// Clears and returns the calling thread's builder, which starts with a capacity of 2000
		/// characters. The same instance comes back every time, so a caller must finish with
		/// ToString before anything on that thread calls makeStringBuilder again, or the text built
		/// so far is wiped.
		/// </summary>
		private static System.Text.StringBuilder makeStringBuilder() {
			System.Text.StringBuilder sb = sStringBuilder ?? (sStringBuilder = new System.Text.StringBuilder(2000));
			sb.Length = 0;
			return sb;
		}

		/// <summary>
		/// The enumerator is passed by ref because List&lt;T&gt;.Enumerator is a struct: a copy
		/// would advance on its own and the caller's loop would never move. target is written only
		/// when MoveNext succeeds, so after the end it keeps the last element.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<int>.Enumerator en, ref int target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// Casting from object unboxes the exact type, so a boxed uint or double in the list throws
		/// InvalidCastException instead of converting to int.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<object>.Enumerator en, ref int target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (int)en.Current;
			}
			return ret;
		}

		public static bool GetValueFromEnumerator(ref List<string>.Enumerator en, ref string target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		/// <summary>
		/// A non-string element throws InvalidCastException at the cast, while a null element comes
		/// through as null.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<object>.Enumerator en, ref string target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (string)en.Current;
			}
			return ret;
		}
		public static bool GetValueFromEnumerator(ref KeysEnumerator<string> en, ref string target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}

		public static bool GetValueFromEnumerator(ref List<Object>.Enumerator en, ref Object target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}
		public static bool GetValueFromEnumerator(ref KeysEnumerator<object> en, ref object target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = en.Current;
			}
			return ret;
		}

		/// <summary>
		/// An element of any type other than Object throws InvalidCastException at the cast; null
		/// stays null.
		/// </summary>
		public static bool GetValueFromEnumerator(ref List<object>.Enumerator en, ref Object target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (Object)(en.Current);
			}
			return ret;
		}

		/// <summary>
		/// Keys must be boxed ints; a key of any other type throws InvalidCastException here.
		/// </summary>
		public static bool GetValueFromEnumerator(ref KeysEnumerator<object> en, ref int target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (int)(en.Current);
			}
			return ret;
		}

		public static bool GetValueFromEnumerator(ref KeysEnumerator<object> en, ref string target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (string)(en.Current);
			}
			return ret;
		}
		public static bool GetValueFromEnumerator(ref KeysEnumerator<object> en, ref Object target) {
			bool ret = en.MoveNext();
			if (ret) {
				target = (Object)(en.Current);
			}
			return ret;
		}
		/// <summary>
		/// Backed by the dynamic property of the same name, not by a field. The as string cast
		/// turns a missing key, which reads as undefined, or a non-string value into null, while
		/// the setter stores whatever it is given, null included.
		/// </summary>
		public string username {
			get {	return this["username"] as string; }
			set {	this["username"] = value;	}
		}
		/// <summary>
		/// Same dynamic-property pattern as username.
		/// </summary>
		public string serverSID {
			get {	return this["serverSID"] as string; }
			set {	this["serverSID"] = value;	}
		}
		/// <summary>
		/// Same dynamic-property pattern as username.
		/// </summary>
		public string serverPW {
			get {	return this["serverPW"] as string; }
			set {	this["serverPW"] = value;	}
		}

		// ==========
		// Debugging
		// ==========

		public static UsageStatistics getUsageStatisticsForObjects() {
			// Each getter reads its created and deleted counters with Interlocked.Read, which
			// keeps a 64-bit read whole even on 32-bit platforms. The two reads are separate, so a
			// count that changes between them can leave one snapshot slightly out of step.
			return new Object.UsageStatistics(read(ref sCreatedObjectsCount),
										  read(ref sDeletedObjectsCount));
		}
		public static UsageStatistics getUsageStatisticsForVectors() {
			return new Object.UsageStatistics(read(ref sCreatedVectorsCount),
										  read(ref sDeletedVectorsCount));
		}
		public static UsageStatistics getUsageStatisticsForArrays() {
			return new Object.UsageStatistics(read(ref sCreatedArraysCount),
										  read(ref sDeletedArraysCount));
		}
		public static UsageStatistics getUsageStatisticsForDictionaries() {
			return new Object.UsageStatistics(read(ref sCreatedDictionariesCount),
										  read(ref sDeletedDictionariesCount));
		}
		public static UsageStatistics getUsageStatisticsForColorTransforms() {
			return new Object.UsageStatistics(read(ref sCreatedColorTransformsCount),
										  read(ref sDeletedColorTransformsCount));
		}
		public static UsageStatistics getUsageStatisticsForIsoMaps() {
			return new Object.UsageStatistics(read(ref sCreatedIsoMapsCount),
										  read(ref sDeletedIsoMapsCount));
		}
		public static UsageStatistics getUsageStatisticsForGeneralInterfaces() {
			return new Object.UsageStatistics(read(ref sCreatedGeneralInterfacesCount),
										  read(ref sDeletedGeneralInterfacesCount));
		}
		public static UsageStatistics getUsageStatisticsForVODynamicTypes() {
			return new Object.UsageStatistics(read(ref sCreatedVODynamicTypesCount),
										  read(ref sDeletedVODynamicTypesCount));
		}

		/// <summary>
		/// Each counter is zeroed on its own, so a reader running at the same time can see some
		/// counters already reset and others not yet.
		/// </summary>
		public static void resetUsageStatistics() {
			setZero(ref sCreatedObjectsCount);
			setZero(ref sDeletedObjectsCount);
			setZero(ref sCreatedVectorsCount);
			setZero(ref sDeletedVectorsCount);
			setZero(ref sCreatedArraysCount);
			setZero(ref sDeletedArraysCount);
			setZero(ref sCreatedDictionariesCount);
			setZero(ref sDeletedDictionariesCount);
			setZero(ref sCreatedColorTransformsCount);
			setZero(ref sDeletedColorTransformsCount);
			setZero(ref sCreatedIsoMapsCount);
			setZero(ref sDeletedIsoMapsCount);
			setZero(ref sCreatedGeneralInterfacesCount);
			setZero(ref sDeletedGeneralInterfacesCount);
			setZero(ref sCreatedVODynamicTypesCount);
			setZero(ref sDeletedVODynamicTypesCount);
		}

		/// <summary>
		/// Builds eight labelled lines, one per tracked kind, each in UsageStatistics.ToString
		/// form, such as a line for Array reading active, created and deleted counts.
		/// </summary>
		public static string buildUsageStatisticsString() {
			return string.Format("Object. . . . . . . : {0}\n" +
				"Vector<T> . . . . . : {1}\n" +
				"Array . . . . . . . : {2}\n" +
				"Dictionary. . . . . : {3}\n" +
				"ColorTransform. . . : {4}\n" +
				"IsoMap. . . . . . . : {5}\n" +
				"GeneralInterface. . : {6}\n" +
				"VODynamicType . . . : {7}",
							 getUsageStatisticsForObjects().ToString(),
							 getUsageStatisticsForVectors().ToString(),
							 getUsageStatisticsForArrays().ToString(),
							 getUsageStatisticsForDictionaries().ToString(),
							 getUsageStatisticsForColorTransforms().ToString(),
							 getUsageStatisticsForIsoMaps().ToString(),
							 getUsageStatisticsForGeneralInterfaces().ToString(),
							 getUsageStatisticsForVODynamicTypes().ToString());
		}
		/// <summary>
		/// Interlocked.Exchange stores the 0 as one atomic 64-bit write.
		/// </summary>
		private static void setZero(ref long location) {
			Interlocked.Exchange(ref location, 0L);
		}

		/// <summary>
		/// An atomic increment, so concurrent increments are not lost.
		/// </summary>
		private static void inc(ref long location) {
			Interlocked.Increment(ref location);
		}

		private static long read(ref long location) {
			return Interlocked.Read(ref location);
		}

		/// <summary>
		/// Weak references walked by computeSizeStatistics; entries whose targets are gone are
		/// passed to F.remove there.
		/// </summary>
		private static readonly HashSet<WeakReference> sReferences = new HashSet<WeakReference>();
		/// <summary>
		/// Created and deleted counters for each tracked kind, read and zeroed through the
		/// Interlocked helpers above.
		/// </summary>
		private static long sCreatedObjectsCount = 0;
		private static long sDeletedObjectsCount = 0;
		private static long sCreatedVectorsCount = 0;
		private static long sDeletedVectorsCount = 0;
		private static long sCreatedArraysCount = 0;
		private static long sDeletedArraysCount = 0;
		private static long sCreatedDictionariesCount = 0;
		private static long sDeletedDictionariesCount = 0;
		private static long sCreatedColorTransformsCount = 0;
		private static long sDeletedColorTransformsCount = 0;
		private static long sCreatedIsoMapsCount = 0;
		private static long sDeletedIsoMapsCount = 0;
		private static long sCreatedGeneralInterfacesCount = 0;
		private static long sDeletedGeneralInterfacesCount = 0;
		private static long sCreatedVODynamicTypesCount = 0;
		private static long sDeletedVODynamicTypesCount = 0;

		/// <summary>
		/// Snapshot of one counter pair. activeCount is derived, not stored: 10 created and 3
		/// deleted give 7 active.
		/// </summary>
		public struct UsageStatistics {
			public long createCount;
			public long deleteCount;

			public long activeCount {
				get {
					return createCount - deleteCount;
				}
			}
			public UsageStatistics(long createCount, long deleteCount) {
				this.createCount = createCount;
				this.deleteCount = deleteCount;
			}

			public override string ToString() {
				return string.Format("active={0}, created={1}, deleted={2}",
								flash.Number.toString(activeCount),
								flash.Number.toString(createCount),
								flash.Number.toString(deleteCount));
			}
		}

		/// <summary>
		/// Result of computeSizeStatistics. Sizes are bytes as summed by getValueTypeSizesFrom, and
		/// averageSize is based on value-type bytes only.
		/// </summary>
		public struct ObjectSizeStatistics {
			public long referenceCount;
			public long aliveReferences;
			public long deadReferences;

			public int minRefSize;
			public int maxRefSize;
			public int totalValueSize;
			public int totalRefSize;
			public int averageSize;

			public override string ToString() {
				return string.Format("count={0}, alive={1}, dead={2}, minSize={3}, maxSize={4}, averageSize={5}, totalValtypeSize={6}, totalRefTypeSize={7}",
					referenceCount, aliveReferences, deadReferences, minRefSize, maxRefSize, averageSize, totalValueSize, totalRefSize);
			}
		}

		/// <summary>
		/// Walks each weak reference in the array F.toArray returns for sReferences. Target is read
		/// after IsAlive and then checked for null, because the object can be collected between the
		/// two calls; either way the entry counts as dead and goes to F.remove.
		/// </summary>
		public static ObjectSizeStatistics computeSizeStatistics() {
			var totalValueSize = 0;
			var totalRefSize = 0;
			var maxRefSize = 0;
			var minRefSize = int.MaxValue;
			var deadReferences = 0;
			var aliveReferences = 0;

			var refs = F.toArray(sReferences);
			foreach (var weakRef in refs) {
				object obj = null;

				if (weakRef.IsAlive) {
					obj = weakRef.Target;
				}
				if (obj == null) {
					++deadReferences;
					F.remove(sReferences, weakRef);
					continue;
				}

				++aliveReferences;
				int valueSize;
				int refSize;
				getValueTypeSizesFrom(obj, out valueSize, out refSize);
				totalValueSize += valueSize;
				totalRefSize += refSize;
				maxRefSize = Math.Max(maxRefSize, valueSize);
				minRefSize = Math.Min(minRefSize, valueSize);
			}

			// With no live objects, minRefSize stays int.MaxValue and averageSize is 0. Otherwise
			// averageSize uses integer division, so 50 value-type bytes over 3 objects gives 16.
			return new ObjectSizeStatistics {
				referenceCount = aliveReferences + deadReferences,
				aliveReferences = aliveReferences,
				deadReferences = deadReferences,
				minRefSize = minRefSize,
				maxRefSize = maxRefSize,
				totalRefSize = totalRefSize,
				totalValueSize = totalValueSize,
				averageSize = aliveReferences > 0 ? totalValueSize / aliveReferences : 0,
			};
		}

		/// <summary>
		/// Sums the sizes of the declared instance fields, public or not: value-type fields add
		/// Marshal.SizeOf, and each reference-type field adds a flat 4. Marshal.SizeOf reports the
		/// marshaled size, so a bool counts as 4 bytes. GetFields on the runtime type leaves out
		/// private fields declared in base classes.
		/// </summary>
		private static void getValueTypeSizesFrom(object obj, out int valueTypesSize, out int refTypesSize) {
			var type = obj.GetType();
			var fields = type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetField | BindingFlags.NonPublic);

			valueTypesSize = 0;
			refTypesSize = 0;

			foreach (var field in fields) {
				if (field.FieldType.IsValueType) {
					valueTypesSize += Marshal.SizeOf(field.FieldType);
				}
				else {
					refTypesSize += 4;
				}
			}
		}

		/// <summary>
		/// Subclasses override toString, not ToString. The default gives System.Object's text,
		/// which is the runtime type's full name.
		/// </summary>
		public virtual string toString() {
			return base.ToString(); // base is System.Object
		}
		/// <summary>
		/// Sealed so that every .NET caller, including string.Format and StringConverter.Object,
		/// ends up in the overridable toString.
		/// </summary>
		public sealed override string ToString() {
			return toString();
		}
		/// <summary>
		/// Maps a switch value to the zero-based index of the first equal case, or to the number of
		/// cases when none match, which serves as the default branch: EvaluateSwitch("b", "a", "b",
		/// "c") gives 1 and "z" gives 3. Duplicate cases resolve to the first. Equals is called on
		/// each case value, so for reference types every case must be non-null, while a null
		/// switchExpr matches nothing. Overloads exist for 1 to 12, 17, 19, 20, 21, 24, 25, 30 and
		/// 46 cases.
		/// </summary>
		public static int EvaluateSwitch<T>(T switchExpr, T a1) where T : System.IEquatable<T> {
			return a1.Equals(switchExpr) ? 0 : 1;
		}
		public static int EvaluateSwitch<T>(T switchExpr, T a1, T a2) where T : System.IEquatable<T> {
			if (a1.Equals(switchExpr)) {
				return 0;
			}
			if (a2.Equals(switchExpr)) {
				return 1;
			}
			return 2;
		}
		public static int EvaluateSwitch<T>(T switchExpr, T a1, T a2, T a3) where T : System.IEquatable<T> {
			if (a1.Equals(switchExpr)) {
				return 0;
			}
			if (a2.Equals(switchExpr)) {
				return 1;
			}
			if (a3.Equals(switchExpr)) {
				return 2;
			}
			return 3;
		}
		public static int EvaluateSwitch<T>(T switchExpr, T a1, T a2, T a3, T a4) where T : System.IEquatable<T> {
			if (a1.Equals(switchExpr)) {
				return 0;
			}
			if (a2.Equals(switchExpr)) {
				return 1;
			}
			if (a3.Equals(switchExpr)) {
				return 2;
			}
			if (a4.Equals(switchExpr)) {
				return 3;
			}
			return 4;
		}
		public static int EvaluateSwitch<T>(T switchExpr, T a1, T a2, T a3, T a4, T a5) where T : System.IEquatable<T> {
			if (a1.Equals(switchExpr)) {
				return 0;
			}
			if (a2.Equals(switchExpr)) {
				return 1;
			}
			if (a3.Equals(switchExpr)) {
				return 2;
			}
			if (a4.Equals(switchExpr)) {
				return 3;
			}
			if (a5.Equals(switchExpr)) {
				return 4;
			}
			return 5;
		}
		public static int EvaluateSwitch<T>(T switchExpr, T a1, T a2, T a3, T a4, T a5, T a6) where T : System.IEquatable<T> {
			if (a1.Equals(switchExpr)) {
				return 0;
			}
			if (a2.Equals(switchExpr)) {
				return 1;
			}
			if (a3.Equals(switchExpr)) {
				return 2;
			}
			if (a4.Equals(switchExpr)) {
				return 3;
			}
			if (a5.Equals(switchExpr)) {
				return 4;
			}
			if (a6.Equals(switchExpr)) {
				return 5;
			}
			return 6;
		}
		public static int EvaluateSwitch<T>(T switchExpr, T a1, T a2, T a3, T a4, T a5, T a6, T a7) where T : System.IEquatable<T> {
			if (a1.Equals(switchExpr)) {
				return 0;
			}
			if (a2.Equals(switchExpr)) {
				return 1;
			}
			if (a3.Equals(switchExpr)) {
				return 2;
			}
			if (a4.Equals(switchExpr)) {
				return 3;
			}
			if (a5.Equals(switchExpr)) {
				return 4;
			}
			if (a6.Equals(switchExpr)) {
				return 5;
			}
			if (a7.Equals(switchExpr)) {
				return 6;
			}
			return 7;
		}
		public static int EvaluateSwitch<T>(T switchExpr, T a1, T a2, T a3, T a4, T a5, T a6, T a7, T a8) where T : System.IEquatable<T> {
			if (a1.Equals(switchExpr)) {
				return 0;
			}
			if (a2.Equals(switchExpr)) {
				return 1;
			}
			if (a3.Equals(switchExpr)) {
				return 2;
			}
			if (a4.Equals(switchExpr)) {
				return 3;
			}
			if (a5.Equals(switchExpr)) {
				return 4;
			}
			if (a6.Equals(switchExpr)) {
				return 5;
			}
			if (a7.Equals(switchExpr)) {
				return 6;
			}
			if (a8.Equals(switchExpr)) {
				return 7;
			}
			return 8;
		}
		public static int EvaluateSwitch<T>(T switchExpr, T a1, T a2, T a3, T a4, T a5, T a6, T a7, T a8, T a9) where T : System.IEquatable<T> {
			if (a1.Equals(switchExpr)) {
				return 0;
			}
			if (a2.Equals(switchExpr)) {
				return 1;
			}
			if (a3.Equals(switchExpr)) {
				return 2;
			}
			if (a4.Equals(switchExpr)) {
				return 3;
			}
			if (a5.Equals(switchExpr)) {
				return 4;
			}
			if (a6.Equals(switchExpr)) {
				return 5;
			}
			if (a7.Equals(switchExpr)) {
				return 6;
			}
			if (a8.Equals(switchExpr)) {
				return 7;
			}
			if (a9.Equals(switchExpr)) {
				return 8;
			}
			return 9;
		}
		public static int EvaluateSwitch<T>(T switchExpr, T a1, T a2, T a3, T a4, T a5, T a6, T a7, T a8, T a9, T a10) where T : System.IEquatable<T> {
			if (a1.Equals(switchExpr)) {
				return 0;
			}
			if (a2.Equals(switchExpr)) {
				return 1;
			}
			if (a3.Equals(switchExpr)) {
				return 2;
			}
			if (a4.Equals(switchExpr)) {
				return 3;
			}
			if (a5.Equals(switchExpr)) {
				return 4;
			}
			if (a6.Equals(switchExpr)) {
				return 5;
			}
			if (a7.Equals(switchExpr)) {
				return 6;
			}
			if (a8.Equals(switchExpr)) {
				return 7;
			}
			if (a9.Equals(switchExpr)) {
				return 8;
			}
			if (a10.Equals(switchExpr)) {
				return 9;
			}
			return 10;
		}
		public static int EvaluateSwitch<T>(T switchExpr, T a1, T a2, T a3, T a4, T a5, T a6, T a7, T a8, T a9, T a10, T a11) where T : System.IEquatable<T> {
			if (a1.Equals(switchExpr)) {
				return 0;
			}
			if (a2.Equals(switchExpr)) {
				return 1;
			}
			if (a3.Equals(switchExpr)) {
				return 2;
			}
			if (a4.Equals(switchExpr)) {
				return 3;
			}
			if (a5.Equals(switchExpr)) {
				return 4;
			}
			if (a6.Equals(switchExpr)) {
				return 5;
			}
			if (a7.Equals(switchExpr)) {
				return 6;
			}
			if (a8.Equals(switchExpr)) {
				return 7;
			}
			if (a9.Equals(switchExpr)) {
				return 8;
			}
			if (a10.Equals(switchExpr)) {
				return 9;
			}
			if (a11.Equals(switchExpr)) {
				return 10;
			}
			return 11;
		}
		public static int EvaluateSwitch<T>(T switchExpr, T a1, T a2, T a3, T a4, T a5, T a6, T a7, T a8, T a9, T a10, T a11, T a12) where T : System.IEquatable<T> {
			if (a1.Equals(switchExpr)) {
				return 0;
			}
			if (a2.Equals(switchExpr)) {
				return 1;
			}
			if (a3.Equals(switchExpr)) {
				return 2;
			}
			if (a4.Equals(switchExpr)) {
				return 3;
			}
			if (a5.Equals(switchExpr)) {
				return 4;
			}
			if (a6.Equals(switchExpr)) {
				return 5;
			}
			if (a7.Equals(switchExpr)) {
				return 6;
			}
			if (a8.Equals(switchExpr)) {
				return 7;
			}
			if (a9.Equals(switchExpr)) {
				return 8;
			}
			if (a10.Equals(switchExpr)) {
				return 9;
			}
			if (a11.Equals(switchExpr)) {
				return 10;
			}
			if (a12.Equals(switchExpr)) {
				return 11;
			}
			return 12;
		}
		/// <summary>
		/// The same first-match scan over 17 cases: matches give 0 to 16, and no match gives 17.
		/// </summary>
		public static int EvaluateSwitch<T>(T switchExpr, T a1, T a2, T a3, T a4, T a5, T a6, T a7, T a8, T a9, T a10, T a11, T a12, T a13, T a14, T a15, T a16, T a17) where T : System.IEquatable<T> {
			if (a1.Equals(switchExpr)) {
				return 0;
			}
			if (a2.Equals(switchExpr)) {
				return 1;
			}
			if (a3.Equals(switchExpr)) {
				return 2;
			}
			if (a4.Equals(switchExpr)) {
				return 3;
			}
			if (a5.Equals(switchExpr)) {
				return 4;
			}
			if (a6.Equals(switchExpr)) {
				return 5;
			}
			if (a7.Equals(switchExpr)) {
				return 6;
			}
			if (a8.Equals(switchExpr)) {
				return 7;
			}
			if (a9.Equals(switchExpr)) {
				return 8;
			}
			if (a10.Equals(switchExpr)) {
				return 9;
			}
			if (a11.Equals(switchExpr)) {
				return 10;
			}
			if (a12.Equals(switchExpr)) {
				return 11;
			}
			if (a13.Equals(switchExpr)) {
				return 12;
			}
			if (a14.Equals(switchExpr)) {
				return 13;
			}
			if (a15.Equals(switchExpr)) {
				return 14;
			}
			if (a16.Equals(switchExpr)) {
				return 15;
			}
			if (a17.Equals(switchExpr)) {
				return 16;
			}
			return 17;
		}
		public static int EvaluateSwitch<T>(T switchExpr, T a1, T a2, T a3, T a4, T a5, T a6, T a7, T a8, T a9, T a10, T a11, T a12, T a13, T a14, T a15, T a16, T a17, T a18, T a19) where T : System.IEquatable<T> {
			if (a1.Equals(switchExpr)) {
				return 0;
			}
			if (a2.Equals(switchExpr)) {
				return 1;
			}
			if (a3.Equals(switchExpr)) {
				return 2;
			}
			if (a4.Equals(switchExpr)) {
				return 3;
			}
			if (a5.Equals(switchExpr)) {
				return 4;
			}
			if (a6.Equals(switchExpr)) {
				return 5;
			}
			if (a7.Equals(switchExpr)) {
				return 6;
			}
			if (a8.Equals(switchExpr)) {
				return 7;
			}
			if (a9.Equals(switchExpr)) {
				return 8;
			}
			if (a10.Equals(switchExpr)) {
				return 9;
			}
			if (a11.Equals(switchExpr)) {
				return 10;
			}
			if (a12.Equals(switchExpr)) {
				return 11;
			}
			if (a13.Equals(switchExpr)) {
				return 12;
			}
			if (a14.Equals(switchExpr)) {
				return 13;
			}
			if (a15.Equals(switchExpr)) {
				return 14;
			}
			if (a16.Equals(switchExpr)) {
				return 15;
			}
			if (a17.Equals(switchExpr)) {
				return 16;
			}
			if (a18.Equals(switchExpr)) {
				return 17;
			}
			if (a19.Equals(switchExpr)) {
				return 18;
			}
			return 19;
		}
		public static int EvaluateSwitch<T>(T switchExpr, T a1, T a2, T a3, T a4, T a5, T a6, T a7, T a8, T a9, T a10, T a11, T a12, T a13, T a14, T a15, T a16, T a17, T a18, T a19, T a20) where T : System.IEquatable<T> {
			if (a1.Equals(switchExpr)) {
				return 0;
			}
			if (a2.Equals(switchExpr)) {
				return 1;
			}
			if (a3.Equals(switchExpr)) {
				return 2;
			}
			if (a4.Equals(switchExpr)) {
				return 3;
			}
			if (a5.Equals(switchExpr)) {
				return 4;
			}
			if (a6.Equals(switchExpr)) {
				return 5;
			}
			if (a7.Equals(switchExpr)) {
				return 6;
			}
			if (a8.Equals(switchExpr)) {
				return 7;
			}
			if (a9.Equals(switchExpr)) {
				return 8;
			}
			if (a10.Equals(switchExpr)) {
				return 9;
			}
			if (a11.Equals(switchExpr)) {
				return 10;
			}
			if (a12.Equals(switchExpr)) {
				return 11;
			}
			if (a13.Equals(switchExpr)) {
				return 12;
			}
			if (a14.Equals(switchExpr)) {
				return 13;
			}
			if (a15.Equals(switchExpr)) {
				return 14;
			}
			if (a16.Equals(switchExpr)) {
				return 15;
			}
			if (a17.Equals(switchExpr)) {
				return 16;
			}
			if (a18.Equals(switchExpr)) {
				return 17;
			}
			if (a19.Equals(switchExpr)) {
				return 18;
			}
			if (a20.Equals(switchExpr)) {
				return 19;
			}
			return 20;
		}
		public static int EvaluateSwitch<T>(T switchExpr, T a1, T a2, T a3, T a4, T a5, T a6, T a7, T a8, T a9, T a10, T a11, T a12, T a13, T a14, T a15, T a16, T a17, T a18, T a19, T a20, T a21) where T : System.IEquatable<T> {
			if (a1.Equals(switchExpr)) {
				return 0;
			}
			if (a2.Equals(switchExpr)) {
				return 1;
			}
			if (a3.Equals(switchExpr)) {
				return 2;
			}
			if (a4.Equals(switchExpr)) {
				return 3;
			}
			if (a5.Equals(switchExpr)) {
				return 4;
			}
			if (a6.Equals(switchExpr)) {
				return 5;
			}
			if (a7.Equals(switchExpr)) {
				return 6;
			}
			if (a8.Equals(switchExpr)) {
				return 7;
			}
			if (a9.Equals(switchExpr)) {
				return 8;
			}
			if (a10.Equals(switchExpr)) {
				return 9;
			}
			if (a11.Equals(switchExpr)) {
				return 10;
			}
			if (a12.Equals(switchExpr)) {
				return 11;
			}
			if (a13.Equals(switchExpr)) {
				return 12;
			}
			if (a14.Equals(switchExpr)) {
				return 13;
			}
			if (a15.Equals(switchExpr)) {
				return 14;
			}
			if (a16.Equals(switchExpr)) {
				return 15;
			}
			if (a17.Equals(switchExpr)) {
				return 16;
			}
			if (a18.Equals(switchExpr)) {
				return 17;
			}
			if (a19.Equals(switchExpr)) {
				return 18;
			}
			if (a20.Equals(switchExpr)) {
				return 19;
			}
			if (a21.Equals(switchExpr)) {
				return 20;
			}
			return 21;
		}
		public static int EvaluateSwitch<T>(T switchExpr, T a1, T a2, T a3, T a4, T a5, T a6, T a7, T a8, T a9, T a10, T a11, T a12, T a13, T a14, T a15, T a16, T a17, T a18, T a19, T a20, T a21, T a22, T a23, T a24) where T : System.IEquatable<T> {
			if (a1.Equals(switchExpr)) {
				return 0;
			}
			if (a2.Equals(switchExpr)) {
				return 1;
			}
			if (a3.Equals(switchExpr)) {
				return 2;
			}
			if (a4.Equals(switchExpr)) {
				return 3;
			}
			if (a5.Equals(switchExpr)) {
				return 4;
			}
			if (a6.Equals(switchExpr)) {
				return 5;
			}
			if (a7.Equals(switchExpr)) {
				return 6;
			}
			if (a8.Equals(switchExpr)) {
				return 7;
			}
			if (a9.Equals(switchExpr)) {
				return 8;
			}
			if (a10.Equals(switchExpr)) {
				return 9;
			}
			if (a11.Equals(switchExpr)) {
				return 10;
			}
			if (a12.Equals(switchExpr)) {
				return 11;
			}
			if (a13.Equals(switchExpr)) {
				return 12;
			}
			if (a14.Equals(switchExpr)) {
				return 13;
			}
			if (a15.Equals(switchExpr)) {
				return 14;
			}
			if (a16.Equals(switchExpr)) {
				return 15;
			}
			if (a17.Equals(switchExpr)) {
				return 16;
			}
			if (a18.Equals(switchExpr)) {
				return 17;
			}
			if (a19.Equals(switchExpr)) {
				return 18;
			}
			if (a20.Equals(switchExpr)) {
				return 19;
			}
			if (a21.Equals(switchExpr)) {
				return 20;
			}
			if (a22.Equals(switchExpr)) {
				return 21;
			}
			if (a23.Equals(switchExpr)) {
				return 22;
			}
			if (a24.Equals(switchExpr)) {
				return 23;
			}
			return 24;
		}
		public static int EvaluateSwitch<T>(T switchExpr, T a1, T a2, T a3, T a4, T a5, T a6, T a7, T a8, T a9, T a10, T a11, T a12, T a13, T a14, T a15, T a16, T a17, T a18, T a19, T a20, T a21, T a22, T a23, T a24, T a25) where T : System.IEquatable<T> {
			if (a1.Equals(switchExpr)) {
				return 0;
			}
			if (a2.Equals(switchExpr)) {
				return 1;
			}
			if (a3.Equals(switchExpr)) {
				return 2;
			}
			if (a4.Equals(switchExpr)) {
				return 3;
			}
			if (a5.Equals(switchExpr)) {
				return 4;
			}
			if (a6.Equals(switchExpr)) {
				return 5;
			}
			if (a7.Equals(switchExpr)) {
				return 6;
			}
			if (a8.Equals(switchExpr)) {
				return 7;
			}
			if (a9.Equals(switchExpr)) {
				return 8;
			}
			if (a10.Equals(switchExpr)) {
				return 9;
			}
			if (a11.Equals(switchExpr)) {
				return 10;
			}
			if (a12.Equals(switchExpr)) {
				return 11;
			}
			if (a13.Equals(switchExpr)) {
				return 12;
			}
			if (a14.Equals(switchExpr)) {
				return 13;
			}
			if (a15.Equals(switchExpr)) {
				return 14;
			}
			if (a16.Equals(switchExpr)) {
				return 15;
			}
			if (a17.Equals(switchExpr)) {
				return 16;
			}
			if (a18.Equals(switchExpr)) {
				return 17;
			}
			if (a19.Equals(switchExpr)) {
				return 18;
			}
			if (a20.Equals(switchExpr)) {
				return 19;
			}
			if (a21.Equals(switchExpr)) {
				return 20;
			}
			if (a22.Equals(switchExpr)) {
				return 21;
			}
			if (a23.Equals(switchExpr)) {
				return 22;
			}
			if (a24.Equals(switchExpr)) {
				return 23;
			}
			if (a25.Equals(switchExpr)) {
				return 24;
			}
			return 25;
		}
		public static int EvaluateSwitch<T>(T switchExpr, T a1, T a2, T a3, T a4, T a5, T a6, T a7, T a8, T a9, T a10, T a11, T a12, T a13, T a14, T a15, T a16, T a17, T a18, T a19, T a20, T a21, T a22, T a23, T a24, T a25, T a26, T a27, T a28, T a29, T a30) where T : System.IEquatable<T> {
			if (a1.Equals(switchExpr)) {
				return 0;
			}
			if (a2.Equals(switchExpr)) {
				return 1;
			}
			if (a3.Equals(switchExpr)) {
				return 2;
			}
			if (a4.Equals(switchExpr)) {
				return 3;
			}
			if (a5.Equals(switchExpr)) {
				return 4;
			}
			if (a6.Equals(switchExpr)) {
				return 5;
			}
			if (a7.Equals(switchExpr)) {
				return 6;
			}
			if (a8.Equals(switchExpr)) {
				return 7;
			}
			if (a9.Equals(switchExpr)) {
				return 8;
			}
			if (a10.Equals(switchExpr)) {
				return 9;
			}
			if (a11.Equals(switchExpr)) {
				return 10;
			}
			if (a12.Equals(switchExpr)) {
				return 11;
			}
			if (a13.Equals(switchExpr)) {
				return 12;
			}
			if (a14.Equals(switchExpr)) {
				return 13;
			}
			if (a15.Equals(switchExpr)) {
				return 14;
			}
			if (a16.Equals(switchExpr)) {
				return 15;
			}
			if (a17.Equals(switchExpr)) {
				return 16;
			}
			if (a18.Equals(switchExpr)) {
				return 17;
			}
			if (a19.Equals(switchExpr)) {
				return 18;
			}
			if (a20.Equals(switchExpr)) {
				return 19;
			}
			if (a21.Equals(switchExpr)) {
				return 20;
			}
			if (a22.Equals(switchExpr)) {
				return 21;
			}
			if (a23.Equals(switchExpr)) {
				return 22;
			}
			if (a24.Equals(switchExpr)) {
				return 23;
			}
			if (a25.Equals(switchExpr)) {
				return 24;
			}
			if (a26.Equals(switchExpr)) {
				return 25;
			}
			if (a27.Equals(switchExpr)) {
				return 26;
			}
			if (a28.Equals(switchExpr)) {
				return 27;
			}
			if (a29.Equals(switchExpr)) {
				return 28;
			}
			if (a30.Equals(switchExpr)) {
				return 29;
			}
			return 30;
		}
		/// <summary>
		/// The widest form, 46 cases: matches give 0 to 45, and no match gives 46.
		/// </summary>
		public static int EvaluateSwitch<T>(T switchExpr, T a1, T a2, T a3, T a4, T a5, T a6, T a7, T a8, T a9, T a10, T a11, T a12, T a13, T a14, T a15, T a16, T a17, T a18, T a19, T a20, T a21, T a22, T a23, T a24, T a25, T a26, T a27, T a28, T a29, T a30, T a31, T a32, T a33, T a34, T a35, T a36, T a37, T a38, T a39, T a40, T a41, T a42, T a43, T a44, T a45, T a46) where T : System.IEquatable<T> {
			if (a1.Equals(switchExpr)) {
				return 0;
			}
			if (a2.Equals(switchExpr)) {
				return 1;
			}
			if (a3.Equals(switchExpr)) {
				return 2;
			}
			if (a4.Equals(switchExpr)) {
				return 3;
			}
			if (a5.Equals(switchExpr)) {
				return 4;
			}
			if (a6.Equals(switchExpr)) {
				return 5;
			}
			if (a7.Equals(switchExpr)) {
				return 6;
			}
			if (a8.Equals(switchExpr)) {
				return 7;
			}
			if (a9.Equals(switchExpr)) {
				return 8;
			}
			if (a10.Equals(switchExpr)) {
				return 9;
			}
			if (a11.Equals(switchExpr)) {
				return 10;
			}
			if (a12.Equals(switchExpr)) {
				return 11;
			}
			if (a13.Equals(switchExpr)) {
				return 12;
			}
			if (a14.Equals(switchExpr)) {
				return 13;
			}
			if (a15.Equals(switchExpr)) {
				return 14;
			}
			if (a16.Equals(switchExpr)) {
				return 15;
			}
			if (a17.Equals(switchExpr)) {
				return 16;
			}
			if (a18.Equals(switchExpr)) {
				return 17;
			}
			if (a19.Equals(switchExpr)) {
				return 18;
			}
			if (a20.Equals(switchExpr)) {
				return 19;
			}
			if (a21.Equals(switchExpr)) {
				return 20;
			}
			if (a22.Equals(switchExpr)) {
				return 21;
			}
			if (a23.Equals(switchExpr)) {
				return 22;
			}
			if (a24.Equals(switchExpr)) {
				return 23;
			}
			if (a25.Equals(switchExpr)) {
				return 24;
			}
			if (a26.Equals(switchExpr)) {
				return 25;
			}
			if (a27.Equals(switchExpr)) {
				return 26;
			}
			if (a28.Equals(switchExpr)) {
				return 27;
			}
			if (a29.Equals(switchExpr)) {
				return 28;
			}
			if (a30.Equals(switchExpr)) {
				return 29;
			}
			if (a31.Equals(switchExpr)) {
				return 30;
			}
			if (a32.Equals(switchExpr)) {
				return 31;
			}
			if (a33.Equals(switchExpr)) {
				return 32;
			}
			if (a34.Equals(switchExpr)) {
				return 33;
			}
			if (a35.Equals(switchExpr)) {
				return 34;
			}
			if (a36.Equals(switchExpr)) {
				return 35;
			}
			if (a37.Equals(switchExpr)) {
				return 36;
			}
			if (a38.Equals(switchExpr)) {
				return 37;
			}
			if (a39.Equals(switchExpr)) {
				return 38;
			}
			if (a40.Equals(switchExpr)) {
				return 39;
			}
			if (a41.Equals(switchExpr)) {
				return 40;
			}
			if (a42.Equals(switchExpr)) {
				return 41;
			}
			if (a43.Equals(switchExpr)) {
				return 42;
			}
			if (a44.Equals(switchExpr)) {
				return 43;
			}
			if (a45.Equals(switchExpr)) {
				return 44;
			}
			if (a46.Equals(switchExpr)) {
				return 45;
			}
			return 46;
		}
		/// <summary>
		/// Casts an untyped value to URLLoader: null comes through as null, and any other type
		/// throws InvalidCastException.
		/// </summary>
		public static flash.net.URLLoader URLLoader(object obj) { return (flash.net.URLLoader) obj; }

		public static RalroTix.Event onNavigateToURL;
		public static void navigateToURL(flash.net.URLRequest urlRequest, string window = null) {
			// Only fires onNavigateToURL; neither urlRequest nor window is passed along, so
			// listeners get no URL from this call.
			onNavigateToURL.fire();
		}

		/// <summary>
		/// One method for each kind of source value that cast distinguishes, so every converter
		/// must define a result for all eight.
		/// </summary>
		private interface IConverter<T> {
			T Undefined();
			T Null();
			T Int(int i);
			T Uint(uint u);
			T Number(double n);
			T Boolean(bool b);
			T String(string s);
			T Object(object obj);
		}

		/// <summary>
		/// False for undefined, null, 0, false, the empty string and doubles where
		/// flash.Number.isNanOrZero holds. Every value reaching Object is true, even an Object with
		/// no properties.
		/// </summary>
		private class BooleanConverter : IConverter<bool> {

			public bool Undefined() { return false; }
			public bool Null() { return false; }
			public bool Int(int i) { return (0 != i); }
			public bool Uint(uint u) { return (0 != u); }
			public bool Number(double n) { return !flash.Number.isNanOrZero(n); }
			public bool Boolean(bool b) { return b; }
			public bool String(string s) { return !string.IsNullOrEmpty(s); }
			public bool Object(object obj) { return true; }
		}

		/// <summary>
		/// Strings either parse whole or give 0, without the prefix reading parseInt does: "42px"
		/// gives 0 here but 42 from parseInt. Any non-primitive object gives 0.
		/// </summary>
		private class IntConverter : IConverter<int> {

			public int Undefined() { return 0; }
			public int Null() { return 0; }
			public int Int(int i) { return i; }
			public int Uint(uint u) { return (int)u; }
			/// <summary>
			/// The range test comes first, so ordinary values are simply truncated; NaN and
			/// infinities give 0, and anything else, such as 3e9, goes to flash.Number.toEcmaInt.
			/// </summary>
			public int Number(double n) { return flash.Number.isInIntRange(n) ? (int)n : flash.Number.isNanOrInfinity(n) ? 0 : flash.Number.toEcmaInt(n); }
			public int Boolean(bool b) { return b ? 1 : 0; }
			public int String(string s) {
				double n;
				return tryParseNumber(s, out n) ? Number(n) : 0;
			}
			public int Object(object obj) { return 0; }
		}

		/// <summary>
		/// Negative ints wrap, so Int(-1) gives 4294967295. Strings parse as in IntConverter and
		/// then go through Number.
		/// </summary>
		private class UintConverter : IConverter<uint> {

			public uint Undefined() { return 0; }
			public uint Null() { return 0; }
			public uint Int(int i) { return (uint)i; }
			public uint Uint(uint u) { return u; }
			public uint Number(double n) { return flash.Number.isInUintRange(n) ? (uint)n : flash.Number.isNanOrInfinity(n) ? 0 : flash.Number.toEcmaUint(n); }
			public uint Boolean(bool b) { return b ? (uint)1 : 0; }
			public uint String(string s) {
				double n;
				return tryParseNumber(s,out n) ? Number(n) : 0;
			}
			public uint Object(object obj) { return 0; }
		}

		/// <summary>
		/// null gives 0 while undefined gives NaN. For strings, empty gives 0, the exact
		/// case-sensitive texts "Infinity" and "-Infinity" give the infinities, and anything else
		/// goes to tryParseNumber, with NaN on failure.
		/// </summary>
		private class NumberConverter : IConverter<double> {

			public double Undefined() { return double.NaN; }
			public double Null() { return 0.0; }
			public double Int(int i) { return i; }
			public double Uint(uint u) { return u; }
			public double Number(double n) { return n; }
			public double Boolean(bool b) { return b ? 1.0 : 0.0; }
			public double String(string s) {
				if(string.IsNullOrEmpty(s)) { return 0; }
				if(string.Equals("Infinity",s)) { return double.PositiveInfinity; }
				if(string.Equals("-Infinity",s)) { return double.NegativeInfinity; }
				double n;
				return tryParseNumber(s, out n) ? n : double.NaN;
			}
			public double Object(object obj) { return double.NaN; }
		}

		private class StringConverter : IConverter<string> {

			public string Undefined() { return "undefined"; }
			public string Null() { return "null"; }
			public string Int(int i) { return E.toString(i); }
			public string Uint(uint u) { return E.toString(u); }
			public string Number(double n) { return n.ToString(E.INVARIANT_CULTURE); }
			public string Boolean(bool b) { return b ? "true" : "false"; }
			public string String(string s) { return s; }
			public string Object(object obj) { return obj.ToString(); }
		}
	}
}
