using System;

namespace ZALNETIA.Common.Domain.Attributes
{
    /// <summary>
    /// Kind of value a property is stored as in the document store.
    /// </summary>
    public enum OrientDBProperyValueKindEnum
    {
        Default,
        Decimal
    }

    /// <summary>
    /// Overrides the kind of value a property is stored as in the document store.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class OrientDBFieldAttribute : Attribute
    {
        public OrientDBProperyValueKindEnum ValueKind { get; }

        public OrientDBFieldAttribute(OrientDBProperyValueKindEnum valueKind)
        {
            ValueKind = valueKind;
        }
    }
}
