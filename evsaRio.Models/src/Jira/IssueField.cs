/*
 * Describes one tracker issue field: its id and names, whether it is required, a FieldSchema
 * giving its type, and a FieldTypeInfo listing the values it may take. All four classes only hold
 * data.
 */
using System.Collections.Generic;

namespace evsaRio.Models.Jira
{
    public class IssueField
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string NameKey { get; set; }
        public string ColumnCssClass { get; set; }
        public string ColumnHeadingKey { get; set; }
        /// <summary>
        /// Schema.Custom can be passed to JiraModelUtils.IsEpic or IsSprint to recognise the agile
        /// epic-link and sprint fields.
        /// </summary>
        public FieldSchema Schema { get; set; }
        public FieldTypeInfo TypeInfo { get; set; }
        public bool Required { get; set; }
    }

    public class FieldSchema
    {
        public string System { get; set; }
        public string Type { get; set; }
        public string Custom { get; set; } // Custom field type key, null for system fields.
        public int? CustomId { get; set; }
    }

    public class FieldTypeInfo
    {
        public List<FieldAllowedValue> AllowedValues { get; set; }
        public string AutoCompleteUrl { get; set; }
    }

    public class FieldAllowedValue
    {
        public string Id { get; set; } // Option, epic or sprint id.
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
