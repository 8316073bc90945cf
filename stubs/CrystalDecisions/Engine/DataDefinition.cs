// Stands in for CrystalDecisions.CrystalReports.Engine.DataDefinition, ParameterFieldDefinitions, FieldDefinition and
// ParameterFieldDefinition. Without the report engine a loaded report declares no parameters, so looking one up by name
// fails as it does in the runtime for a name the report lacks.
using System;
using System.Collections.Generic;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class DataDefinition
    {
        public DataDefinition()
        {
            ParameterFields = new ParameterFieldDefinitions();
        }

        public ParameterFieldDefinitions ParameterFields { get; private set; }
    }

    public class ParameterFieldDefinitions
    {
        private readonly List<ParameterFieldDefinition> _fields = new List<ParameterFieldDefinition>();

        public ParameterFieldDefinition this[string fieldName]
        {
            get
            {
                var field = _fields.Find(f => string.Equals(f.Name, fieldName, StringComparison.OrdinalIgnoreCase));
                if (field == null)
                    throw new ArgumentException("Invalid field name.", "fieldName");
                return field;
            }
        }
    }

    public class FieldDefinition
    {
        public string Name { get; protected set; }

        public FieldValueType ValueType { get; protected set; }
    }

    public class ParameterFieldDefinition : FieldDefinition
    {
    }
}
