/*
 * A data contract describing one custom field, whose members all serialize under element names
 * equal to their property names, in the XML namespace shared by the types in this folder.
 */
using welvoDor.Service.Entity.Common.DataObjects.Interfaces;


namespace welvoDor.Service.Entity.DataObjects
{
    [System.Runtime.Serialization.DataContract(Namespace = "http://www.alvora.com/")]
    public class CustomField : ISoapObject
    {
        [System.Runtime.Serialization.DataMember(Name = "EntityCode")]
        public string EntityCode { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "CustomFieldNbr")]
        public int CustomFieldNbr { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "FieldName")]
        public string FieldName { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "FieldType")]
        public string FieldType { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "FieldSize")]
        public int FieldSize { get; set; }

        /// <summary>
        /// Held as a string rather than a bool, so its allowed values are fixed by the code that
        /// reads it. When it is never set it is null.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "IsRequired")]
        public string IsRequired { get; set; }

    }
}
