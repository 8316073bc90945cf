// Stands in for CrystalDecisions.Shared.ParameterFields, ParameterField and ParameterValueKind. Without the report
// engine a loaded report declares no parameters, so Find returns null as the runtime does for an unknown name.
using System;
using System.Collections.Generic;

namespace CrystalDecisions.Shared
{
    public enum ParameterValueKind
    {
        NumberParameter = 0,
        CurrencyParameter = 1,
        BooleanParameter = 2,
        DateParameter = 3,
        StringParameter = 4,
        DateTimeParameter = 5,
        TimeParameter = 6
    }

    public class ParameterField
    {
        public string Name { get; set; }

        public string ReportName { get; set; }

        public ParameterValueKind ParameterValueType { get; set; }
    }

    public class ParameterFields
    {
        private readonly List<ParameterField> _fields = new List<ParameterField>();

        public ParameterField Find(string parameterName, string reportName)
        {
            return _fields.Find(f => string.Equals(f.Name, parameterName, StringComparison.OrdinalIgnoreCase)
                                     && string.Equals(f.ReportName ?? "", reportName ?? "", StringComparison.OrdinalIgnoreCase));
        }
    }
}
