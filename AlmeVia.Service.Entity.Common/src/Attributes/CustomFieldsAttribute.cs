/*
 * Marker attribute with no data; ICustomFieldsDto puts it on its CustomFields member.
 */
using System;

namespace AlmeVia.Service.Entity.Common.Attributes
{
    [Serializable]
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class CustomFieldsAttribute : Attribute
    {
    }
}
