// Replacement for the AMF library FluorineFx: the members a typed, non-externalizable object carries on the wire.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace FluorineFx.AMF3
{
    /// <summary>
    /// The public instance properties that can be read and written, and the public writable
    /// instance fields, of a class, in ordinal order of their names.
    /// </summary>
    internal sealed class ClassMembers
    {
        private static readonly Dictionary<Type, ClassMembers> sCache = new Dictionary<Type, ClassMembers>();

        public readonly string[] names;
        private readonly Dictionary<string, MemberInfo> mByName = new Dictionary<string, MemberInfo>(StringComparer.Ordinal);

        private ClassMembers(Type type)
        {
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0
                    && property.GetGetMethod() != null && property.GetSetMethod() != null && !mByName.ContainsKey(property.Name))
                {
                    mByName[property.Name] = property;
                }
            }
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!field.IsInitOnly && !mByName.ContainsKey(field.Name))
                {
                    mByName[field.Name] = field;
                }
            }
            names = new string[mByName.Count];
            mByName.Keys.CopyTo(names, 0);
            Array.Sort(names, StringComparer.Ordinal);
        }

        public static ClassMembers of(Type type)
        {
            lock (sCache)
            {
                ClassMembers members;
                if (!sCache.TryGetValue(type, out members))
                {
                    members = new ClassMembers(type);
                    sCache[type] = members;
                }
                return members;
            }
        }

        public object getValue(object target, string name)
        {
            MemberInfo member = mByName[name];
            var property = member as PropertyInfo;
            return property != null ? property.GetValue(target) : ((FieldInfo)member).GetValue(target);
        }

        /// <summary>Sets the member of that name converted to its type; a name the class lacks is skipped.</summary>
        public void setValue(object target, string name, object value)
        {
            MemberInfo member;
            if (!mByName.TryGetValue(name, out member))
            {
                return;
            }
            var property = member as PropertyInfo;
            if (property != null)
            {
                property.SetValue(target, convert(value, property.PropertyType));
            }
            else
            {
                var field = (FieldInfo)member;
                field.SetValue(target, convert(value, field.FieldType));
            }
        }

        /// <summary>A new instance of a class read from the wire.</summary>
        public static object create(Type type)
        {
            return Activator.CreateInstance(type, true);
        }

        /// <summary>
        /// Fits a value read from the wire to a member's type: numbers to the member's numeric or
        /// enum type, object arrays to typed arrays; null to a value type gives its default.
        /// </summary>
        public static object convert(object value, Type target)
        {
            if (value == null)
            {
                return target.IsValueType && Nullable.GetUnderlyingType(target) == null ? Activator.CreateInstance(target) : null;
            }
            if (target.IsInstanceOfType(value))
            {
                return value;
            }
            Type type = Nullable.GetUnderlyingType(target) ?? target;
            if (type.IsEnum)
            {
                return Enum.ToObject(type, Convert.ToInt64(value, CultureInfo.InvariantCulture));
            }
            var items = value as object[];
            if (items != null && type.IsArray)
            {
                Type elementType = type.GetElementType();
                Array array = Array.CreateInstance(elementType, items.Length);
                for (int i = 0; i < items.Length; i++)
                {
                    array.SetValue(convert(items[i], elementType), i);
                }
                return array;
            }
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
