/*
 * Reads and writes a named public string property on a reference-type object through reflection,
 * returning null or doing nothing when no such property exists.
 */
using System.Reflection;

namespace ralbeRio.Service.Entity.Mapping.Common
{
    static class PropertyHelper
    {
        public static string GetProperty<T>(this T obj, string prop) where T : class
        {
            // The lookup uses the compile-time type T, not obj's runtime type, so properties
            // declared only on a derived class are not found.
            return (string) typeof(T).GetProperty(prop, typeof(string))?.GetValue(obj);
        }

        public static void SetProperty<T>(this T obj, string prop, string value) where T : class
        {
            typeof(T).GetProperty(prop, typeof(string))?.SetValue(obj, value);
        }
    }
}
