using System;

namespace ZALNETIA.Common.Domain
{
    /// <summary>
    /// The property is the integer identifier of the entity.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class IntegerIdentifierAttribute : Attribute
    {
    }
}
