using System;

namespace ZALNETIA.Common.Domain.Attributes
{
    /// <summary>
    /// Position of the property when the entity's fields are listed; lower indexes come first.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SortableIndexAttribute : Attribute
    {
        public int Index { get; }

        public SortableIndexAttribute(int index)
        {
            Index = index;
        }
    }
}
