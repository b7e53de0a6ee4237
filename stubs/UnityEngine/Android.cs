// Stand-in for the engine (Unity): the bridge to Java. There is no Java VM here: the few standard
// Java calls the code makes are answered from this machine; any other call fails as off a phone.
using System;
using System.Globalization;

namespace UnityEngine
{
	public delegate void AndroidJavaRunnable();

	public class AndroidJavaObject : IDisposable
	{
		internal readonly string mClassName;
		internal object mValue;

		public AndroidJavaObject(string className, params object[] args) { mClassName = className.Replace('/', '.'); }

		internal AndroidJavaObject(string className, object value)
		{
			mClassName = className;
			mValue = value;
		}

		public void Call(string methodName, params object[] args) { Call<object>(methodName, args); }

		public ReturnType Call<ReturnType>(string methodName, params object[] args)
		{
			// java.util.Locale#getLanguage: the two-letter language code, "en" for the neutral culture.
			if (mClassName == "java.util.Locale" && methodName == "getLanguage")
			{
				CultureInfo culture = (CultureInfo)mValue;
				string language = culture.TwoLetterISOLanguageName;
				return (ReturnType)(object)(language == "iv" ? "en" : language);
			}
			throw unsupported(methodName);
		}

		public FieldType Get<FieldType>(string fieldName) { throw unsupported(fieldName); }

		internal Exception unsupported(string member)
		{
			return new NotSupportedException("No Java VM: " + mClassName + "." + member + " is only available on a phone.");
		}

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
		{
			// java.util.Locale.getDefault(): the machine's current culture.
			if (mClassName == "java.util.Locale" && methodName == "getDefault")
			{
				return (ReturnType)(object)new AndroidJavaObject("java.util.Locale", (object)CultureInfo.CurrentCulture);
			}
			// java.lang.System.getProperty(key): no Java system properties are set on this machine.
			if (mClassName == "java.lang.System" && methodName == "getProperty")
			{
				return default(ReturnType);
			}
			throw unsupported(methodName);
		}

		public FieldType GetStatic<FieldType>(string fieldName) { throw unsupported(fieldName); }
	}
}
