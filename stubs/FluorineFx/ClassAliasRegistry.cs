// Replacement for the AMF library FluorineFx: maps class aliases on the wire to .NET types and back.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace FluorineFx.AMF3
{
    /// <summary>
    /// A typed object on the wire names its class by alias. An alias is resolved to a type, in this
    /// order: the TypeResolver hook; a concrete class whose
    /// RemotingClass/RemoteClass attribute (declared or inherited) names the alias, found in the
    /// loaded assemblies that reference this library; a class whose full name is the alias. A type
    /// is written under its attribute's alias, else its full name.
    /// </summary>
    public static class ClassAliasRegistry
    {
        private static readonly object sLock = new object();
        private static readonly Dictionary<string, Type> sAttributedTypes = new Dictionary<string, Type>(StringComparer.Ordinal);
        private static readonly HashSet<Assembly> sScannedAssemblies = new HashSet<Assembly>();

        /// <summary>
        /// Set by the application to resolve aliases itself (for example to its serialization
        /// factory's alias table); it returns null for an alias it does not know.
        /// </summary>
        public static Func<string, Type> TypeResolver { get; set; }

        /// <summary>The type for an alias, or null when none is known.</summary>
        public static Type ResolveType(string alias)
        {
            if (string.IsNullOrEmpty(alias))
            {
                return null;
            }
            Type type;
            Func<string, Type> resolver = TypeResolver;
            if (resolver != null && (type = resolver(alias)) != null)
            {
                return type;
            }
            lock (sLock)
            {
                scanLoadedAssemblies();
                if (sAttributedTypes.TryGetValue(alias, out type))
                {
                    return type;
                }
            }
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(alias, false);
                if (type != null && type.IsClass && !type.IsAbstract)
                {
                    return type;
                }
            }
            return null;
        }

        /// <summary>The alias a type is written under.</summary>
        public static string GetAlias(Type type)
        {
            var attribute = (RemotingClassAttribute)Attribute.GetCustomAttribute(type, typeof(RemotingClassAttribute), true);
            return attribute != null && !string.IsNullOrEmpty(attribute.alias) ? attribute.alias : type.FullName;
        }

        /// <summary>
        /// Adds the attributed concrete classes of every assembly loaded since the last scan. Where
        /// several classes share an alias, the one declaring the attribute itself wins.
        /// </summary>
        private static void scanLoadedAssemblies()
        {
            Assembly own = typeof(ClassAliasRegistry).Assembly;
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (!sScannedAssemblies.Add(assembly) || !referencesLibrary(assembly, own))
                {
                    continue;
                }
                foreach (Type type in loadableTypes(assembly))
                {
                    if (type == null || !type.IsClass || type.IsAbstract || type.ContainsGenericParameters)
                    {
                        continue;
                    }
                    var attribute = (RemotingClassAttribute)Attribute.GetCustomAttribute(type, typeof(RemotingClassAttribute), true);
                    if (attribute == null || string.IsNullOrEmpty(attribute.alias))
                    {
                        continue;
                    }
                    if (!sAttributedTypes.ContainsKey(attribute.alias) || type.IsDefined(typeof(RemotingClassAttribute), false))
                    {
                        sAttributedTypes[attribute.alias] = type;
                    }
                }
            }
        }

        private static bool referencesLibrary(Assembly assembly, Assembly own)
        {
            if (assembly == own)
            {
                return true;
            }
            string name = own.GetName().Name;
            foreach (AssemblyName reference in assembly.GetReferencedAssemblies())
            {
                if (reference.Name == name)
                {
                    return true;
                }
            }
            return false;
        }

        private static Type[] loadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types;
            }
        }
    }
}
