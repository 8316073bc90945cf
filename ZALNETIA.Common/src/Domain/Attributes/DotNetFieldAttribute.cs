using System;

namespace ZALNETIA.Common.Domain.Attributes
{
    /// <summary>
    /// Kind of .NET value a property holds.
    /// </summary>
    public enum DotNetFieldValueKindEnum
    {
        Default,
        Enumerated
    }

    /// <summary>
    /// Describes the .NET value of a property, e.g. the enum type of an enumerated field.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DotNetFieldAttribute : Attribute
    {
        public DotNetFieldValueKindEnum ValueKind { get; }
        public Type DataType { get; }

        public DotNetFieldAttribute(DotNetFieldValueKindEnum valueKind, Type dataType = null)
        {
            ValueKind = valueKind;
            DataType = dataType;
        }
    }
}
