using System;

namespace ZALNETIA.Common.Domain.Attributes
{
    /// <summary>
    /// How a linking property refers to another object.
    /// </summary>
    public enum LinkStyles
    {
        /// <summary>
        /// The property holds the id of the linked object.
        /// </summary>
        ObjectLink,

        /// <summary>
        /// The property holds the id of the linked object, shown by a name property.
        /// </summary>
        NamedObjectLink,

        /// <summary>
        /// The linked objects refer back to this one through a field.
        /// </summary>
        BackReference
    }

    /// <summary>
    /// Describes the link a property makes to another object.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class LinkStructureAttribute : Attribute
    {
        public LinkStyles StructureStyle { get; }
        public string ObjectLinkPropertyName { get; }
        public string FieldName { get; }
        public string RelationshipFieldName { get; }

        public LinkStructureAttribute(
            LinkStyles structureStyle,
            string objectLinkPropertyName = null,
            string fieldName = null,
            string relationshipFieldName = null)
        {
            StructureStyle = structureStyle;
            ObjectLinkPropertyName = objectLinkPropertyName;
            FieldName = fieldName;
            RelationshipFieldName = relationshipFieldName;
        }
    }
}
