/*
 * Maps type codes taken from PolymorphicJsonTypeAttribute to classes and back. Each assembly is
 * scanned once, on first use, and the results fill two static dictionaries guarded by one lock.
 * The code table is shared by all assemblies, so a lookup can return a class from any assembly
 * scanned so far. A code that a later scan finds again replaces the earlier entry.
 */
namespace SELLATIX.ClientAPI {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    static class PolymorphicJsonTypeRegistry {
        static readonly object SyncRoot = new object();
        static readonly HashSet<Assembly> CachedAssemblies = new HashSet<Assembly>();
        static readonly Dictionary<Type, string> CodeByType = new Dictionary<Type, string>();
        static readonly Dictionary<string, Type> TypeByCode = new Dictionary<string, Type>();

        /// <summary>
        ///   Gets the type code from type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>Type code in assembly containing this type</returns>
        public static string GetCodeFromType(Type type) {
            lock(SyncRoot) {
                // Scans the type's own assembly first, so its attribute is registered before the
                // lookup.
                EnsureAssemblyCached(type);
                string result;
                if(!CodeByType.TryGetValue(type, out result)) {
                    throw new ArgumentException(string.Format("No {0} on type {1}",
                        typeof(PolymorphicJsonTypeAttribute).FullName, type.FullName), "type");
                }
                return result;
            }
        }

        /// <summary>
        ///   Gets the type from baseType and type code.
        /// </summary>
        /// <param name="baseType">Type to search attributes of (may be from different assembly)</param>
        /// <param name="code">Type code</param>
        /// <returns>Type</returns>
        public static Type GetTypeFromCode(Type baseType, string code) {
            lock(SyncRoot) {
                // Only the base type's assembly is scanned here. A subclass declared in another
                // assembly resolves only if that assembly was cached earlier, for example by a
                // GetCodeFromType call.
                EnsureAssemblyCached(baseType);

                Type result;
                if(!TypeByCode.TryGetValue(code, out result)) {
                    throw new ArgumentException(string.Format("Type code \"{0}\" is unknown", code), "code");
                }
                return result;
            }
        }

        static void EnsureAssemblyCached(Type type) {
            // Monitor locks are reentrant, so taking the lock again while a public method already
            // holds it does not block.
            lock(SyncRoot) {
                Assembly assembly = type.Assembly;

                // Add returns false when the assembly was already scanned, which makes later calls
                // skip the work.
                if(!CachedAssemblies.Add(assembly)) {
                    return;
                }

                // Attributes are searched with inheritance. An unmarked subclass of an attributed
                // class therefore receives its base class's code and contends for the same
                // TypeByCode entry.
                var attributedTypesQuery =
                    from t in assembly.GetTypes()
                    let attr =
                        t.GetCustomAttributes(typeof(PolymorphicJsonTypeAttribute), true)
                            .OfType<PolymorphicJsonTypeAttribute>()
                            .FirstOrDefault()
                    where attr != null
                    select new {
                        type = t,
                        code = attr.TypeCode
                    };

                foreach(var entry in attributedTypesQuery) {
                    // Indexer assignment overwrites duplicates instead of throwing, so the last
                    // type scanned with a given code wins.
                    TypeByCode[entry.code] = entry.type;
                    CodeByType[entry.type] = entry.code;
                }
            }
        }
    }
}
