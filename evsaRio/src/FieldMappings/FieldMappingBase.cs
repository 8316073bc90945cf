/*
 * Base for field mappings that pair a QAC field name with a Jira field name and record which
 * conversion kind applies. Subclasses fix the kind in their constructor and add any per-value
 * data.
 */
using System;
using evsaRio.Contracts;
using ZALNETIA.Common.Domain.Connector.Constants;

namespace evsaRio.FieldMappings
{
    /// <summary>
    /// Mapping between a QAC and a Jira field
    /// </summary>
    public abstract class FieldMappingBase
    {
        /// <summary>
        /// All three values are set once here and are read-only afterwards.
        /// </summary>
        protected FieldMappingBase(ConvertableFieldType convertableType, string qacName, string jiraName)
        {
            QacName = qacName;
            JiraName = jiraName;
            ConvertableType = convertableType;
        }

        /// <summary>
        /// Type of the field change, could be string and lookup (or any that is added)
        /// </summary>
        public ConvertableFieldType ConvertableType { get; }
        
        /// <summary>
        /// QAC source field name
        /// </summary>
        public string QacName { get; }

        /// <summary>
        /// Jira target field name
        /// </summary>
        public string JiraName { get; }
    }
}
