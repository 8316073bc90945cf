using System;

namespace ZALNETIA.Core.Repository.Entity.Attributes
{
    /// <summary>
    ///     This attribute stands for non-updatable fields
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class NotUpdatableFieldAttribute : Attribute
    {
    }
}
