// Part of the report designer library stand-in: reads a data member path ("Item.Title", "ChildItems",
// "TimeInStatusItems.__TimeInOpen") from a row object through its properties, fields or dictionary keys
// (ExpandoObject rows included), and turns a data source plus data member into the list of rows it names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace DevExpress.XtraReports.UI
{
    internal static class DataPath
    {
        public static object Evaluate(object row, string path)
        {
            TryEvaluate(row, path, out var value);
            return value;
        }

        /// <summary>
        /// False when some member of the path does not exist on the object it is read from; a null on the way
        /// gives true with a null value.
        /// </summary>
        public static bool TryEvaluate(object row, string path, out object value)
        {
            value = row;
            if (string.IsNullOrEmpty(path))
                return true;
            foreach (var member in path.Split('.'))
            {
                if (value == null)
                    return true;
                if (!TryMember(value, member, out value))
                {
                    value = null;
                    return false;
                }
            }
            return true;
        }

        private static bool TryMember(object target, string member, out object value)
        {
            value = null;
            if (target is IDictionary<string, object> dictionary)
            {
                if (dictionary.TryGetValue(member, out value))
                    return true;
                foreach (var pair in dictionary)
                {
                    if (string.Equals(pair.Key, member, StringComparison.OrdinalIgnoreCase))
                    {
                        value = pair.Value;
                        return true;
                    }
                }
                return false;
            }
            if (target is IDictionary plain)
            {
                if (!plain.Contains(member))
                    return false;
                value = plain[member];
                return true;
            }
            var type = target.GetType();
            var property = type.GetProperty(member, BindingFlags.Public | BindingFlags.Instance)
                           ?? type.GetProperty(member, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (property != null && property.GetIndexParameters().Length == 0)
            {
                value = property.GetValue(target, null);
                return true;
            }
            var field = type.GetField(member, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (field != null)
            {
                value = field.GetValue(target);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The rows a data source gives for a data member: the member's list read from the source (or from each
        /// of its items' first level when the source is a list), or the source list itself without a member.
        /// </summary>
        public static IList Rows(object dataSource, string dataMember)
        {
            var source = dataSource;
            if (!string.IsNullOrEmpty(dataMember) && source != null && !(source is IEnumerable && !(source is string) && !(source is IDictionary<string, object>)))
                source = Evaluate(source, dataMember);
            if (source == null)
                return new List<object>();
            if (source is string || source is IDictionary<string, object>)
                return new List<object> { source };
            if (source is IList list)
                return list;
            if (source is IEnumerable enumerable)
            {
                var rows = new List<object>();
                foreach (var item in enumerable)
                    rows.Add(item);
                return rows;
            }
            return new List<object> { source };
        }
    }
}
