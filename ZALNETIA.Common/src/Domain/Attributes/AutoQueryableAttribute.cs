using System;

namespace ZALNETIA.Common.Domain
{
    /// <summary>
    /// The property can be queried on without further configuration.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class AutoQueryableAttribute : Attribute
    {
    }
}
