using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;

using RalroTix.Error;

namespace RalroTix
{
    //================================================================
    // Everyday helpers: null-safe calls, strings, enums, streams, and
    // the hooks through which the framework waits and runs coroutines.
    // The start (Main) sets startCoroutine and waitForSeconds to its own
    // component, so all coroutines of the framework run (and stop) with it.
    //================================================================
    public static class E
    {
        public static readonly CultureInfo INVARIANT_CULTURE = CultureInfo.InvariantCulture;
        public static readonly Encoding utf8Encoding = new UTF8Encoding(false);

        /// <summary>
        /// Matches IPv4 addresses, e.g. to pick one from a DNS answer.
        /// </summary>
        public static readonly Func<IPAddress, bool> IS_IP4 = address => address.AddressFamily == AddressFamily.InterNetwork;

        #region Hooks set by the start

        /// <summary>
        /// Starts a coroutine on the component the start chose; null until the start sets it.
        /// </summary>
        public static Action<IEnumerator> startCoroutine;

        /// <summary>
        /// Makes the object a coroutine yields to wait the given number of seconds.
        /// </summary>
        public static Func<float, object> waitForSeconds = seconds => new UnityEngine.WaitForSeconds(seconds);

        /// <summary>
        /// Run once by the start in its next LateUpdate, then cleared.
        /// </summary>
        public static Action runInLateUpdate;

        /// <summary>
        /// Shows a fatal server error to the player; set by the component that owns that screen.
        /// </summary>
        public static Action<ErrorCode, object> showFatalServerErrorAction;

        #endregion

        #region Deferred execution

        public static object waitSecs(float seconds) {
            return waitForSeconds(seconds);
        }

        public static void execInLateUpdate(Action action) {
            runInLateUpdate += action;
        }

        public static void execNextFrame(Action action) {
            execAfterNFrames(1, action);
        }

        public static void execAfterNFrames(int frames, Action action) {
            startCoroutine(afterNFrames(frames, action));
        }

        private static IEnumerator afterNFrames(int frames, Action action) {
            for (int i = 0; i < frames; ++i) {
                yield return null;
            }
            call(action);
        }

        public static void execWithDelay(double seconds, Action action) {
            startCoroutine(afterDelay((float)seconds, action));
        }

        private static IEnumerator afterDelay(float seconds, Action action) {
            yield return waitForSeconds(seconds);
            call(action);
        }

        /// <summary>
        /// Runs action in the first frame after this one in which predicate returns false, so
        /// never right away.
        /// </summary>
        public static void execAfterFailingPredicate(Func<bool> predicate, Action action) {
            startCoroutine(afterFailingPredicate(predicate, action));
        }

        private static IEnumerator afterFailingPredicate(Func<bool> predicate, Action action) {
            do {
                yield return null;
            } while (predicate());
            call(action);
        }

        /// <summary>
        /// Hands work to a scheduler (e.g. a worker thread's queue), then runs then on the game
        /// loop in the first frame after work has finished (also when work threw: the worker logs
        /// what it threw).
        /// </summary>
        public static void execAsync(Action<Action> schedule, Action work, Action then) {
            var done = new System.Threading.ManualResetEventSlim();
            schedule(() => {
                try {
                    work();
                } finally {
                    done.Set();
                }
            });
            execAfterFailingPredicate(() => !done.IsSet, then);
        }

        public static void showFatalServerError(ErrorCode code) {
            showFatalServerError(code, null);
        }

        public static void showFatalServerError(ErrorCode code, object variable) {
            var action = showFatalServerErrorAction;
            if (action != null) {
                action(code, variable);
            } else {
                Logging.Log.xfatal("SERVER", "E.showFatalServerError({0}, {1}): NO HANDLER", code, variable);
            }
        }

        public static void collectGarbage() {
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        #endregion

        #region Null-safe calls

        public static void call(this Action action) {
            if (action != null) {
                action();
            }
        }

        public static void call<A>(this Action<A> action, A a) {
            if (action != null) {
                action(a);
            }
        }

        public static void call<A, B>(this Action<A, B> action, A a, B b) {
            if (action != null) {
                action(a, b);
            }
        }

        public static void call<A, B, C>(this Action<A, B, C> action, A a, B b, C c) {
            if (action != null) {
                action(a, b, c);
            }
        }

        #endregion

        #region Strings

        public static bool isNullOrEmpty(this string s) {
            return s == null || s.Length == 0;
        }

        public static bool hasChars(this string s) {
            return s != null && s.Length > 0;
        }

        public static int countChar(this string s, char c) {
            int count = 0;
            foreach (char each in s) {
                if (each == c) {
                    ++count;
                }
            }
            return count;
        }

        /// <summary>
        /// The items joined by separator, without brackets.
        /// </summary>
        public static string toStringWithSeperator<T>(this IEnumerable<T> items, string separator = ",") {
            return join(items, separator, "null");
        }

        /// <summary>
        /// The time as ISO 8601 with seconds, e.g. "2014-05-01T13:45:00Z" for a UTC time.
        /// </summary>
        public static string toIso8601(this DateTime time) {
            return time.ToString(time.Kind == DateTimeKind.Utc ? "yyyy-MM-dd'T'HH:mm:ss'Z'" : "yyyy-MM-dd'T'HH:mm:sszzz", INVARIANT_CULTURE);
        }

        /// <summary>
        /// Reads a time back as toString writes it with the invariant culture, e.g.
        /// "05/01/2014 13:45:00".
        /// </summary>
        public static DateTime parseDateTimeFromString(this string s) {
            return DateTime.Parse(s, INVARIANT_CULTURE);
        }

        public static char last(string s) {
            return s[s.Length - 1];
        }

        public static bool isWhiteSpace(char c) {
            return char.IsWhiteSpace(c);
        }

        public static bool isUpper(char c) {
            return char.IsUpper(c);
        }

        public static string toString(this bool value) {
            return value ? "true" : "false";
        }

        public static string toString(this char value) {
            return value.ToString();
        }

        public static string toString(this int value) {
            return value.ToString(INVARIANT_CULTURE);
        }

        public static string toString(this uint value) {
            return value.ToString(INVARIANT_CULTURE);
        }

        public static string toString(this long value) {
            return value.ToString(INVARIANT_CULTURE);
        }

        public static string toString(this ulong value) {
            return value.ToString(INVARIANT_CULTURE);
        }

        public static string toString(this float value) {
            return value.ToString(INVARIANT_CULTURE);
        }

        public static string toString(this double value) {
            return value.ToString(INVARIANT_CULTURE);
        }

        public static string toString(this Enum value) {
            return value == null ? "null" : value.ToString();
        }

        public static string toString(this object value) {
            return value == null ? "null" : Convert.ToString(value, INVARIANT_CULTURE);
        }

        /// <summary>
        /// The items separated by ", ", without the brackets a list would be printed with.
        /// </summary>
        public static string toStringWithoutBrackets(this IEnumerable items) {
            return join(items, ", ", "null");
        }

        /// <summary>
        /// The items in brackets, separated by ", ": "[a, b]"; a null item is written as nullText.
        /// </summary>
        public static string toString(IEnumerable items, string nullText) {
            return "[" + join(items, ", ", nullText) + "]";
        }

        /// <summary>
        /// The items wrapped in brackets, as toString(items, "null") writes them: "[a, null]".
        /// </summary>
        public static string wrapToString(this IEnumerable items) {
            return toString(items, "null");
        }

        private static string join(IEnumerable items, string separator, string nullText) {
            var sb = new StringBuilder();
            if (items != null) {
                var next = "";
                foreach (var item in items) {
                    sb.Append(next).Append(item == null ? nullText : toString(item));
                    next = separator;
                }
            }
            return sb.ToString();
        }

        public static int toInt(string s) {
            return int.Parse(s, NumberStyles.Integer, INVARIANT_CULTURE);
        }

        public static int toInt(bool value) {
            return value ? 1 : 0;
        }

        /// <summary>
        /// The value with three significant digits and a K, M or B suffix from a thousand on:
        /// 1234 gives "1.23K", 12.345 gives "12.3". With relevant false the value counts as zero.
        /// </summary>
        public static string toThreeRoundedRelevantDigits(double value, bool relevant = true) {
            if (!relevant || value == 0) {
                return "0";
            }
            string suffix = "";
            double abs = Math.Abs(value);
            if (abs >= 1e9) {
                value /= 1e9; suffix = "B";
            } else if (abs >= 1e6) {
                value /= 1e6; suffix = "M";
            } else if (abs >= 1e3) {
                value /= 1e3; suffix = "K";
            }
            abs = Math.Abs(value);
            int decimals = abs >= 100 ? 0 : (abs >= 10 ? 1 : 2);
            double rounded = Math.Round(value, decimals);
            return rounded.ToString("0." + new string('#', Math.Max(decimals, 1)), INVARIANT_CULTURE) + suffix;
        }

        /// <summary>
        /// How many digits the string starts with.
        /// </summary>
        public static int countDigits(string s) {
            int count = 0;
            while (s != null && count < s.Length && char.IsDigit(s[count])) {
                ++count;
            }
            return count;
        }

        /// <summary>
        /// The first run of digits in the string, e.g. 12 in "level12_b3".
        /// </summary>
        public struct ExtractFirstIntResult
        {
            public bool wasIntFound;
            public long firstInt;
        }

        public static ExtractFirstIntResult extractFirstInt(string s) {
            var result = new ExtractFirstIntResult();
            if (s == null) {
                return result;
            }
            int start = 0;
            while (start < s.Length && !char.IsDigit(s[start])) {
                ++start;
            }
            int end = start;
            while (end < s.Length && char.IsDigit(s[end])) {
                ++end;
            }
            long value;
            if (end > start && long.TryParse(s.Substring(start, end - start), NumberStyles.None, INVARIANT_CULTURE, out value)) {
                result.wasIntFound = true;
                result.firstInt = value;
            }
            return result;
        }

        /// <summary>
        /// Drops characters outside the basic multilingual plane (surrogate pairs, e.g. emoji),
        /// which the fonts cannot show.
        /// </summary>
        public static string stripSurrogates(string s) {
            if (s == null) {
                return null;
            }
            var sb = new StringBuilder(s.Length);
            foreach (char c in s) {
                if (!char.IsSurrogate(c)) {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        public static string removeExtension(string name) {
            return name == null ? null : Path.ChangeExtension(name, null);
        }

        public static StringBuilder appendTwoDigits(StringBuilder sb, int value) {
            if (value < 10) {
                sb.Append('0');
            }
            return sb.Append(value);
        }

        public static string toBase64(this string s) {
            return Convert.ToBase64String(utf8Encoding.GetBytes(s));
        }

        /// <summary>
        /// The UTF-8 text that the base64 string encodes.
        /// </summary>
        public static string fromBase64(string base64) {
            return utf8Encoding.GetString(Convert.FromBase64String(base64));
        }

        /// <summary>
        /// The object's fields (its own and its base classes', public or not) with its type name,
        /// as base64 of JSON; base64Deserialize makes the object again without calling a
        /// constructor. Fields hold values JSON can carry (numbers, strings, enums, arrays ...).
        /// </summary>
        public static string base64Serialize(object obj) {
            var values = new Dictionary<string, object>();
            values[TYPE_KEY] = obj.GetType().AssemblyQualifiedName;
            foreach (FieldInfo field in allFields(obj.GetType())) {
                values[field.Name] = field.GetValue(obj);
            }
            return Convert.ToBase64String(utf8Encoding.GetBytes(System.Text.Json.JsonSerializer.Serialize(values)));
        }

        public static T base64Deserialize<T>(string base64) {
            using (var json = System.Text.Json.JsonDocument.Parse(fromBase64(base64))) {
                var root = json.RootElement;
                Type type = Type.GetType(root.GetProperty(TYPE_KEY).GetString(), true);
                object obj = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
                foreach (FieldInfo field in allFields(type)) {
                    System.Text.Json.JsonElement value;
                    if (root.TryGetProperty(field.Name, out value)) {
                        field.SetValue(obj, System.Text.Json.JsonSerializer.Deserialize(value.GetRawText(), field.FieldType));
                    }
                }
                return (T)obj;
            }
        }

        private const string TYPE_KEY = "$type";

        private static IEnumerable<FieldInfo> allFields(Type type) {
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType) {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
                    yield return field;
                }
            }
        }

        public static byte[] getAsciiBytes(string s) {
            return Encoding.ASCII.GetBytes(s);
        }

        /// <summary>
        /// Writes the string as ASCII into buffer and returns the number of bytes written.
        /// </summary>
        public static int getAsciiBytes(this string s, byte[] buffer) {
            return Encoding.ASCII.GetBytes(s, 0, s.Length, buffer, 0);
        }

        /// <summary>
        /// Writes the first length characters as ASCII into buffer from offset on, and returns the
        /// number of bytes written.
        /// </summary>
        public static int getAsciiBytes(this string s, int length, byte[] buffer, int offset) {
            return Encoding.ASCII.GetBytes(s, 0, length, buffer, offset);
        }

        public static string getAsciiString(this byte[] bytes, int count) {
            return Encoding.ASCII.GetString(bytes, 0, count);
        }

        public static string getAsciiString(byte[] bytes, int index, int count) {
            return Encoding.ASCII.GetString(bytes, index, count);
        }

        #endregion

        #region Streams

        public static Stream writeBytes(this Stream stream, byte[] bytes) {
            stream.Write(bytes, 0, bytes.Length);
            return stream;
        }

        public static Stream writeBuffer(this Stream stream, Buffer<byte> buffer) {
            if (buffer.count > 0) {
                stream.Write(buffer.items, 0, buffer.count);
            }
            return stream;
        }

        #endregion

        #region Types and enums

        public static bool isInRange(int index, int length) {
            return index >= 0 && index < length;
        }

        public static bool hasType(this object obj, Type type) {
            return obj != null && obj.GetType() == type;
        }

        /// <summary>
        /// The value of a public static field or constant, also one declared by a base class.
        /// </summary>
        public static T getStaticField<T>(Type type, string name) {
            var field = type.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.FlattenHierarchy);
            if (field == null) {
                throw new MissingFieldException(type.FullName, name);
            }
            return (T)field.GetValue(null);
        }

        public static T toEnum<T>(string name) {
            return (T)Enum.Parse(typeof(T), name, true);
        }

        public static Enum[] getEnumValues(Type enumType) {
            var values = Enum.GetValues(enumType);
            var result = new Enum[values.Length];
            for (int i = 0; i < result.Length; ++i) {
                result[i] = (Enum)values.GetValue(i);
            }
            return result;
        }

        public static string[] getEnumStrings(Enum[] values) {
            var result = new string[values.Length];
            for (int i = 0; i < result.Length; ++i) {
                result[i] = values[i].ToString();
            }
            return result;
        }

        /// <summary>
        /// Maps each member's number to its name. Where members share a number, the first one
        /// declared names it.
        /// </summary>
        public static Dictionary<int, string> enumToIntStringDictionary(this Type enumType) {
            var result = new Dictionary<int, string>();
            foreach (var field in enumType.GetFields(BindingFlags.Public | BindingFlags.Static)) {
                int value = Convert.ToInt32(field.GetValue(null), INVARIANT_CULTURE);
                if (!result.ContainsKey(value)) {
                    result.Add(value, field.Name);
                }
            }
            return result;
        }

        /// <summary>
        /// The members' numbers, each once.
        /// </summary>
        public static HashSet<int> enumToIntSet(this Type enumType) {
            return new HashSet<int>(enumToIntStringDictionary(enumType).Keys);
        }

        public static Dictionary<string, int> enumToStringIntDictionary(Type enumType) {
            var result = new Dictionary<string, int>();
            foreach (var field in enumType.GetFields(BindingFlags.Public | BindingFlags.Static)) {
                result[field.Name] = Convert.ToInt32(field.GetValue(null), INVARIANT_CULTURE);
            }
            return result;
        }

        #endregion
    }
}
