using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Swagger2.Common.DTO
{
    /// <summary>
    /// Common fields shared by Parameter and Schema, covering type, validation, structure and the
    /// x-nullable extension.
    /// </summary>
    public class Data
    {
        /// <summary>
        /// x-nullable
        /// </summary>
        [DataMember(Name = "x-nullable")]
        public bool? Nullable { get; set; }

        /// <summary>
        /// type
        /// </summary>
        [DataMember]
        public string Type { get; set; }

        /// <summary>
        /// format
        /// </summary>
        [DataMember]
        public string Format { get; set; }

        /// <summary>
        /// items
        /// </summary>
        [DataMember]
        public Schema Items { get; set; }

        /// <summary>
        /// collectionFormat
        /// </summary>
        [DataMember]
        public string CollectionFormat { get; set; }

        /// <summary>
        /// default
        /// </summary>
        [DataMember]
        public object Default { get; set; }

        /// <summary>
        /// maximum
        /// </summary>
        [DataMember]
        public object Maximum { get; set; }

        /// <summary>
        /// exclusiveMaximum
        /// </summary>
        [DataMember]
        public object ExclusiveMaximum { get; set; }

        /// <summary>
        /// minimum
        /// </summary>
        [DataMember]
        public object Minimum { get; set; }

        /// <summary>
        /// exclusiveMinimum
        /// </summary>
        [DataMember]
        public object ExclusiveMinimum { get; set; }

        /// <summary>
        /// maxLength
        /// </summary>
        [DataMember]
        public int? MaxLength { get; set; }

        /// <summary>
        /// minLength
        /// </summary>
        [DataMember]
        public int? MinLength { get; set; }

        /// <summary>
        /// pattern
        /// </summary>
        [DataMember]
        public object Pattern { get; set; }

        /// <summary>
        /// maxItems
        /// </summary>
        [DataMember]
        public int? MaxItems { get; set; }

        /// <summary>
        /// minItems
        /// </summary>
        [DataMember]
        public int? MinItems { get; set; }

        /// <summary>
        /// uniqueItems
        /// </summary>
        [DataMember]
        public object UniqueItems { get; set; }

        /// <summary>
        /// enum
        /// </summary>
        [DataMember]
        public Enum Enum { get; set; }

        /// <summary>
        /// multipleOf
        /// </summary>
        [DataMember]
        public object MultipleOf { get; set; }

        /// <summary>
        /// title
        /// </summary>
        [DataMember]
        public string Title { get; set; }

        /// <summary>
        /// description
        /// </summary>
        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// maxProperties
        /// </summary>
        [DataMember]
        public string MaxProperties { get; set; }

        /// <summary>
        /// minProperties
        /// </summary>
        [DataMember]
        public string MinProperties { get; set; }

        /// <summary>
        /// additionalProperties
        /// </summary>
        [DataMember]
        public Schema AdditionalProperties { get; set; }

        /// <summary>
        /// allOf
        /// </summary>
        [DataMember]
        public List<Schema> AllOf { get; set; }

        /// <summary>
        /// properties
        /// </summary>
        [DataMember]
        public Dictionary<string, Schema> Properties { get; set; }

        /// <summary>
        /// discriminator
        /// </summary>
        [DataMember]
        public string Discriminator { get; set; }

        /// <summary>
        /// readOnly
        /// </summary>
        [DataMember]
        public bool? ReadOnly { get; set; }

        /// <summary>
        /// xml
        /// </summary>
        [DataMember]
        public Xml Xml { get; set; }

        /// <summary>
        /// externalDocs
        /// </summary>
        [DataMember]
        public ExternalDocs ExternalDocs { get; set; }

        /// <summary>
        /// example
        /// </summary>
        [DataMember]
        public object Example { get; set; }

        /// <summary>
        /// $ref
        /// </summary>
        [DataMember(Name = "$ref")]
        public string Ref { get; set; }

        /// <summary>
        /// in
        /// </summary>
        [DataMember]
        public string In { get; set; }

        /// <summary>
        /// name
        /// </summary>
        [DataMember]
        public string Name { get; set; }
    }
}
