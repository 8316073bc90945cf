using System;

namespace ZALNETIA.Common.Domain.Attributes
{
    /// <summary>
    /// Indicates that this field should not be audited when a change is made to record.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class NonAuditableAttribute : Attribute
    {
    }
}
