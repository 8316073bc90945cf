// Stands in for DevExpress.XtraReports.Parameters.Parameter and ParameterCollection: named values a report shows
// (e.g. through "?Name" expressions).
using System;
using System.Collections.Generic;

namespace DevExpress.XtraReports.Parameters
{
    public class Parameter
    {
        public string Name { get; set; }

        public object Value { get; set; }

        public bool Visible { get; set; } = true;

        public string Description { get; set; }

        public Type Type { get; set; } = typeof(string);
    }

    public class ParameterCollection : List<Parameter>
    {
        /// <summary>
        /// The parameter of that name, or null.
        /// </summary>
        public Parameter this[string name]
        {
            get { return Find(p => string.Equals(p.Name, name, StringComparison.Ordinal)); }
        }

        public void AddRange(Parameter[] parameters)
        {
            base.AddRange(parameters);
        }
    }
}
