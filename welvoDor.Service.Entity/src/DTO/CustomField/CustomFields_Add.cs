/*
 * Defines the messages for adding a custom field, adding look-up values to one, deleting one and
 * loading the custom fields of an entity. Requests implement only IAuthenticationRequest and carry
 * no entity code attribute. Add and add-look-up send a full custom field object, while delete and
 * load name the entity by a free-text Entity string. The add replies return an int under
 * operation-specific names, delete returns nothing, and load returns a sequence.
 */
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using welvoDor.Service.Entity.DataObjects;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Xml.Serialization;

namespace welvoDor.Service.Entity.DTO.CustomField
{
    /// <summary>
    /// The root and element names here must match the operation's expected names, since the XML
    /// serializer binds by name and by namespace.
    /// </summary>
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "CustomFields_Add", Namespace = "http://www.alvora.com/")]
	[DataContract(Namespace = "http://www.alvora.com/")]
    public class CustomFields_Add : IAuthenticationRequest
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData")]
        public AuthenticationData AuthenticationData
        {
            get;
            set;
        }

        /// <summary>
        /// With no Order values, alphabetical data contract ordering still puts AuthenticationData
        /// before CustomField.
        /// </summary>
        [XmlElement("CustomField")]
        [DataMember(Name = "CustomField")]
        public DataObjects.CustomField CustomField
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Adds look-up values to a custom field; unlike CustomFields_Add, the values come as one
    /// string rather than as a list.
    /// </summary>
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "CustomFields_AddLookUp", Namespace = "http://www.alvora.com/")]
	[DataContract(Namespace = "http://www.alvora.com/")]
    public class CustomFields_AddLookUp : IAuthenticationRequest
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData")]
        public AuthenticationData AuthenticationData
        {
            get;
            set;
        }

        /// <summary>
        /// The field the values belong to is sent as a whole CustomField object, not by number.
        /// </summary>
        [XmlElement("CustomField")]
        [DataMember(Name = "CustomField")]
        public DataObjects.CustomField CustomField
        {
            get;
            set;
        }

        /// <summary>
        /// No splitting or validation happens here, and an absent element leaves LookUpsValues
        /// null.
        /// </summary>
        [XmlElement("LookUpsValues")]
        [DataMember(Name = "LookUpsValues")]
        public string LookUpsValues
        {
            get;
            set;
        }
    }


    [DataContract(Namespace = "http://www.alvora.com/")]
    public class CustomFields_AddLookUpResponse : IResponseDto
    {

        /// <summary>
        /// Member name and property name differ; the wire element is
        /// "CustomFields_AddLookUpResult", which clients bind to.
        /// </summary>
        [DataMember(Name = "CustomFields_AddLookUpResult")]
        public int Result
        {
            get;
            set;
        }
    }


    [DataContract(Namespace = "http://www.alvora.com/")]
    public class CustomFields_AddResponse : IResponseDto
    {

        /// <summary>
        /// The int result is exposed under the operation-specific name "CustomFields_AddResult".
        /// </summary>
        [DataMember(Name = "CustomFields_AddResult")]
        public int Result
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Unlike the add requests, the field is named by Entity text and CustomFieldNumber rather than
    /// by a CustomField object. Explicit Order values keep AuthenticationData, Entity,
    /// CustomFieldNumber in that sequence.
    /// </summary>
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "CustomFields_Delete", Namespace = "http://www.alvora.com/")]
	[DataContract(Namespace = "http://www.alvora.com/")]
    public class CustomFields_Delete : IAuthenticationRequest
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData", Order = 0)]
        public AuthenticationData AuthenticationData
        {
            get;
            set;
        }

        [XmlElement("Entity")]
        [DataMember(Name = "Entity", Order = 1)]
        public string Entity
        {
            get;
            set;
        }

        /// <summary>
        /// An omitted CustomFieldNumber deserializes as 0, which nothing here rejects.
        /// </summary>
        [XmlElement("CustomFieldNumber")]
        [DataMember(Name = "CustomFieldNumber", Order = 2)]
        public int CustomFieldNumber
        {
            get;
            set;
        }
    }

    /// <summary>
    /// The reply carries no value, so a client learns nothing about what was removed beyond the
    /// reply arriving.
    /// </summary>
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class CustomFields_DeleteResponse : IResponseDto {}

    /// <summary>
    /// Takes only the entity name, with no filter, sorting or paging members, unlike
    /// Contacts_LoadByCriteria.
    /// </summary>
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "CustomFields_Load", Namespace = "http://www.alvora.com/")]
	[DataContract(Namespace = "http://www.alvora.com/")]
    public class CustomFields_Load : IAuthenticationRequest
    {

        #region Public Properties

        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData")]
        public AuthenticationData AuthenticationData
        {
            get;
            set;
        }

        /// <summary>
        /// Entity is free text, so an unknown or misspelled name deserializes without error, and an
        /// absent element leaves it null.
        /// </summary>
        [XmlElement("Entity")]
        [DataMember(Name = "Entity")]
        public string Entity
        {
            get;
            set;
        }  

        #endregion
    }

    [DataContract(Namespace = "http://www.alvora.com/")]
    public class CustomFields_LoadResponse : IResponseDto
    {

        /// <summary>
        /// Exposed as "CustomFields_LoadResult". The property is typed as IEnumerable, so callers
        /// should not assume a list, and it stays null when nothing is assigned.
        /// </summary>
        [DataMember(Name = "CustomFields_LoadResult")]
        public IEnumerable<DataObjects.CustomField> Result
        {
            get;
            set;
        }    
    }
}
