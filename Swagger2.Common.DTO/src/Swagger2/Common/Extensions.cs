/*
 * Provides reflection helpers that read and write properties along dotted paths, casing helpers,
 * type-name derivation for Operation objects, merge helpers for parameter lists and dictionaries,
 * and a Data copier. GetRequestTypeName uses Capitalize when it builds a name from the route. The
 * params Merge overloads start from a fresh container and then call the instance overloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Swagger2.Common.DTO;

namespace Swagger2.Common
{
    public static class Extensions
    {
        /// <summary>
        /// Walks a dotted path such as "Info.Title" one public property at a time. It returns null
        /// as soon as a segment is missing or a value along the way is null, so a missing path
        /// looks the same as a null value.
        /// </summary>
        public static object GetPropertyValue(this object obj, string name)
        {
            var names = name.Split('.');
            foreach (var prop in names)
            {
                var info = obj?.GetType().GetProperty(prop);
                if (info == null)
                {
                    return null;
                }
                obj = info.GetValue(obj, null);
            }
            return obj;
        }

        /// <summary>
        /// Returns default(T) for a null result; otherwise it casts directly, which throws
        /// InvalidCastException on a type mismatch, for example a boxed int read as long.
        /// </summary>
        public static T GetPropertyValue<T>(this object obj, string name)
        {
            var result = obj.GetPropertyValue(name);
            if (result == null)
            {
                return default(T);
            }
            return (T)result;
        }

        /// <summary>
        /// Walks every segment but the last, as GetPropertyValue does, and then sets the last one.
        /// A missing segment or a null value along the way makes it return without setting
        /// anything.
        /// </summary>
        public static void SetPropertyValue(this object obj, string name, object value)
        {
            var names = name.Split('.').ToList();
            var last = names.Last();
            if (names.Count > 1)
            {
                foreach (var prop in names.Take(names.Count - 1))
                {
                    var info = obj?.GetType().GetProperty(prop);
                    if (info == null)
                    {
                        return;
                    }
                    obj = info.GetValue(obj);
                }
            }
            var pi = obj?.GetType().GetProperty(last);
            if (pi == null) return;
            pi.SetValue(obj, value, null);
        }

        /// <summary>
        /// Returns "" for null or empty input. Only the first character is upper-cased, using the
        /// current culture, so "pets" becomes "Pets" and '{' stays unchanged.
        /// </summary>
        public static string Capitalize(this string source)
        {
            if (string.IsNullOrEmpty(source))
            {
                return "";
            }
            return char.ToUpper(source[0]) + source.Substring(1);
        }

        public static string Uncapitalize(this string source)
        {
            if (string.IsNullOrEmpty(source))
            {
                return "";
            }
            return string.Format("{0}{1}", char.ToLower(source[0]), source.Substring(1));
        }

        /// <summary>
        /// Tries three sources in order: the last '/' segment of RequestType.Ref, then that of the
        /// first parameter named "body" that has a Schema.Ref, then a name built from the route.
        /// For example, "/pets/{id}" with "GET" splits into "", "pets" and "{id}", joins as
        /// "Pets{id}", and becomes "Pets_id_GET_Request". The method is appended unchanged, and a
        /// null route or method gives null.
        /// </summary>
        public static string GetRequestTypeName(this Operation operation, string route, string method)
        {
            if (operation.RequestType?.Ref != null)
            {
                return operation.RequestType.Ref.Split('/').Last();
            }

            // find parameter of type body
            if (operation.Parameters != null)
            foreach (var body in operation.Parameters.Where(p => p.Name == "body").Where(body => body.Schema?.Ref != null))
            {
                return body.Schema.Ref.Split('/').Last();
            }

            // lastly, trying to infer request type from path and http method
            return route == null || method == null ? null : string.Join("", route.Split('/').Select(s => s.Capitalize()))
                    .Replace("{", "_")
                    .Replace("}", "_") + method + "_Request";
        }

        /// <summary>
        /// Only the 200 entry counts; missing Responses, no 200 key or no Schema.Ref each give
        /// "void", while Ref "#/definitions/Pet" gives "Pet".
        /// </summary>
        public static string GetResponseTypeName(this Operation operation)
        {
            Response ok = null;
            if (operation.Responses == null || !operation.Responses.TryGetValue(200, out ok))
            {
                return "void";
            }
            return ok?.Schema?.Ref?.Split('/').Last() ?? "void";
        }

        /// <summary>
        /// Changes first in place and returns it. Each later parameter replaces the first entry
        /// with the same Name at that position or is appended, and null lists are skipped. For
        /// example, [a, b] merged with [b2, c] gives [a, b2, c]. Parameters are added by reference.
        /// </summary>
        public static ParametersList Merge(this ParametersList first, params ParametersList[] other)
        {
            foreach (var item in other)
            {
                if (item == null) continue;
                foreach (var par in item)
                {
                    var index = first.FindIndex(p => p.Name == par.Name);
                    if (index >= 0)
                    {
                        first[index] = par;
                        continue;
                    }
                    first.Add(par);
                }
            }
            return first;
        }

        /// <summary>
        /// Starts from a new list, so no input list changes, although the Parameter objects are
        /// shared.
        /// </summary>
        public static ParametersList Merge(params ParametersList[] lists)
        {
            return new ParametersList().Merge(lists);
        }

        /// <summary>
        /// Writes through the indexer, so for each key the last dictionary that holds it wins; null
        /// dictionaries are skipped.
        /// </summary>
        public static Dictionary<TK, TV> Merge<TK, TV>(this Dictionary<TK, TV> first, params Dictionary<TK, TV>[] other)
        {
            foreach (var item in other)
            {
                if (item == null) continue;
                foreach (var p in item)
                {
                    first[p.Key] = p.Value;
                }
            }
            return first;
        }

        /// <summary>
        /// The new dictionary uses the default key comparer, so a custom comparer on the inputs is
        /// not carried over.
        /// </summary>
        public static Dictionary<TK, TV> Merge<TK, TV>(params Dictionary<TK, TV>[] dicts)
        {
            return new Dictionary<TK, TV>().Merge(dicts);
        }

        /// <summary>
        /// Copies every property declared on Data into a new T, sharing reference values such as
        /// Items, Enum and Properties. Members that T adds stay at their defaults, and a new Data
        /// property needs its own line here to be copied.
        /// </summary>
        public static T ToData<T>(this Data data) where T : Data, new()
        {
            var result = new T();
            result.Type = data.Type;
            result.Format = data.Format;
            result.Items = data.Items;
            result.CollectionFormat = data.CollectionFormat;
            result.Default = data.Default;
            result.Maximum = data.Maximum;
            result.ExclusiveMaximum = data.ExclusiveMaximum;
            result.Minimum = data.Minimum;
            result.ExclusiveMinimum = data.ExclusiveMinimum;
            result.MaxLength = data.MaxLength;
            result.MinLength = data.MinLength;
            result.Pattern = data.Pattern;
            result.MaxItems = data.MaxItems;
            result.MinItems = data.MinItems;
            result.UniqueItems = data.UniqueItems;
            result.Enum = data.Enum;
            result.MultipleOf = data.MultipleOf;
            result.Title = data.Title;
            result.Description = data.Description;
            result.MaxProperties = data.MaxProperties;
            result.MinProperties = data.MinProperties;
            result.AdditionalProperties = data.AdditionalProperties;
            result.AllOf = data.AllOf;
            result.Properties = data.Properties;
            result.Discriminator = data.Discriminator;
            result.ReadOnly = data.ReadOnly;
            result.Xml = data.Xml;
            result.ExternalDocs = data.ExternalDocs;
            result.Example = data.Example;
            result.Ref = data.Ref;
            result.In = data.In;
            result.Name = data.Name;
            result.Nullable = data.Nullable;
            return result;
        }
    }
}
