/*
 * Describes one issue field: IssueFieldDTO holds its id, display names and column keys, and links
 * to FieldSchema for its type and to FieldTypeInfo for allowed values or an autocomplete URL.
 */
using ServiceStack;
using System;
using ServiceStack.DataAnnotations;
using ServiceStack.ServiceInterface;
using qac = TorbeTo.Common.Settings;
using System.Collections.Generic;

namespace evsaRio.Jira.DTO
{
    public class IssueFieldDTO : PluginDTOBase
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string NameKey { get; set; }
        public string ColumnCssClass { get; set; }
        public string ColumnHeadingKey { get; set; }
        public FieldSchema Schema { get; set; }
        public FieldTypeInfo TypeInfo { get; set; }
    }

    public class FieldSchema
    {
        public string System { get; set; }
        public string Type { get; set; }
        public string Custom { get; set; }
        /// <summary>
        /// CustomId is nullable, so a field without a numeric custom id can leave it empty.
        /// </summary>
        public int? CustomId { get; set; }
    }

    public class FieldTypeInfo
    {
        public List<FieldAllowedValue> AllowedValues { get; set; }
        public string AutoCompleteUrl { get; set; }
    }

    public class FieldAllowedValue
    {
        /// <summary>
        /// Allowed values carry an int Id, while IssueFieldDTO.Id is a string.
        /// </summary>
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }

}
