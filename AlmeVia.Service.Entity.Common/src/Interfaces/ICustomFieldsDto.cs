/*
 * Project-scoped DTO contract exposing custom fields, marked with CustomFieldsAttribute.
 */
using System.Collections.Generic;
using AlmeVia.Service.Entity.Common.Attributes;

namespace AlmeVia.Service.Entity.Common.Interfaces
{
    public interface ICustomFieldsDto : IProjectSpecificDto
    {
        [CustomFields]
        IEnumerable<CustomField> CustomFields { get; set; }
    }
}
