/*
 * Defines the request and response messages for adding, deleting, loading one, loading by criteria
 * and updating a contact. Every request carries AuthenticationData and is marked with the Contact
 * entity code. Add and update implement request interfaces typed to the contact data object, while
 * delete and load name the contact only by Id. Replies hold one result under an operation-specific
 * element name, or nothing for delete and update.
 */
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using welvoDor.Service.Entity.Common.Attributes;
using welvoDor.Service.Entity.DataObjects;
using ZALNETIA.Common.Constants;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Xml.Serialization;

namespace welvoDor.Service.Entity.DTO.Contact
{
    using Contact = DataObjects.Contact;

    [XmlSerializerFormat]
    [XmlRoot(ElementName = "Contacts_Add", Namespace = "http://www.alvora.com/")]
	[DataContract(Namespace = "http://www.alvora.com/")]
    [EntityCodeSpecificRequest(EntityCode.Contact)]
    public class Contacts_Add : IAddRequest<Contact>
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData", Order = 0)]
        public AuthenticationData AuthenticationData
        {
            get;
            set;
        }

        /// <summary>
        /// Sent under the element name "Contact" even though the property is SoapObj, so the wire
        /// name and the member name must be changed separately.
        /// </summary>
        [XmlElement("Contact")]
        [DataMember(Name = "Contact", Order = 1)]
        public Contact SoapObj
        {
            get;
            set;
        }

        /// <summary>
        /// SendEmailAlert is a string, not a bool, so whatever text the client sends passes through
        /// unconverted, and an absent element leaves it null.
        /// </summary>
        [XmlElement("SendEmailAlert")]
        [DataMember(Name = "SendEmailAlert", Order = 2)]
        public string SendEmailAlert
        {
            get;
            set;
        }

        /// <summary>
        /// NewNotes, at Order 3, is the last element. Only the add request carries it;
        /// Contacts_Update has no such member.
        /// </summary>
        [XmlElement("NewNotes")]
        [DataMember(Name = "NewNotes", Order = 3)]
        public string NewNotes
        {
            get;
            set;
        }
    }


    /// <summary>
    /// An unset Result serializes as 0.
    /// </summary>
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class Contacts_AddResponse : IAddResponse
    {

        /// <summary>
        /// Exposed as "Contacts_AddResult", the name clients read for the int result.
        /// </summary>
        [DataMember(Name = "Contacts_AddResult")]
        public int Result
        {
            get;
            set;
        }
    }

    /// <summary>
    /// No contact object is sent; the target is named only by the Id from
    /// IEntityIdSpecificDto&lt;int&gt;.
    /// </summary>
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "Contacts_Delete", Namespace = "http://www.alvora.com/")]
	[DataContract(Namespace = "http://www.alvora.com/")]
    [EntityCodeSpecificRequest(EntityCode.Contact)]
    public class Contacts_Delete : IDeleteRequest, IEntityIdSpecificDto<int>
    {
        /// <summary>
        /// The Id property from IEntityIdSpecificDto is sent as "ContactId"; an absent element
        /// gives 0.
        /// </summary>
        [XmlElement("ContactId")]
        [DataMember(Name = "ContactId")]
        public int Id
        {
            get;
            set;
        }

        /// <summary>
        /// Without Order values the data contract sorts members alphabetically, so
        /// AuthenticationData precedes ContactId on the wire even though Id is declared first.
        /// </summary>
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData")]
        public AuthenticationData AuthenticationData
        {
            get;
            set;
        }
    }

    [DataContract(Namespace = "http://www.alvora.com/")]
    public class Contacts_DeleteResponse : IDeleteResponse {}

    /// <summary>
    /// Has the same two members and element names as Contacts_Delete, differing only in root
    /// element and interface.
    /// </summary>
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "Contacts_Load", Namespace = "http://www.alvora.com/")]
	[DataContract(Namespace = "http://www.alvora.com/")]
    [EntityCodeSpecificRequest(EntityCode.Contact)]
    public class Contacts_Load : ILoadRequest, IEntityIdSpecificDto<int>
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData")]
        public AuthenticationData AuthenticationData
        {
            get;
            set;
        }

        [XmlElement("ContactId")]
        [DataMember(Name = "ContactId")]
        public int Id
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Criteria and sort order arrive as free text. Explicit Order values fix the sequence
    /// AuthenticationData, Condition, Sorting, PageSize, PageNumber.
    /// </summary>
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "Contacts_LoadByCriteria", Namespace = "http://www.alvora.com/")]
	[DataContract(Namespace = "http://www.alvora.com/")]
    [EntityCodeSpecificRequest(EntityCode.Contact)]
    public class Contacts_LoadByCriteria : ILoadByCriteriaRequest
    {

        #region Public Properties

        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData", Order = 0)]
        public AuthenticationData AuthenticationData
        {
            get;
            set;
        }

        [XmlElement("Condition")]
        [DataMember(Name = "Condition", Order = 1)]
        public string Condition
        {
            get;
            set;
        }

        [XmlElement("Sorting")]
        [DataMember(Name = "Sorting", Order = 2)]
        public string Sorting
        {
            get;
            set;
        }

        /// <summary>
        /// PageSize and PageNumber are plain ints that default to 0 when omitted. Nothing here
        /// rejects zero or negative values.
        /// </summary>
        [XmlElement("PageSize")]
        [DataMember(Name = "PageSize", Order = 3)]
        public int PageSize
        {
            get;
            set;
        }

        [XmlElement("PageNumber")]
        [DataMember(Name = "PageNumber", Order = 4)]
        public int PageNumber
        {
            get;
            set;
        }

        #endregion
    }

    [DataContract(Namespace = "http://www.alvora.com/")]
    public class Contacts_LoadByCriteriaResponse : ILoadByCriteriaResponse<Contact>
    {

        /// <summary>
        /// Bound to the name "Contacts_LoadByCriteriaResult"; renaming the member breaks existing
        /// clients.
        /// </summary>
        [DataMember(Name = "Contacts_LoadByCriteriaResult")]
        public IEnumerable<Contact> Result
        {
            get;
            set;
        }
    }

    /// <summary>
    /// The single-object counterpart of Contacts_LoadByCriteriaResponse, typed through
    /// ILoadResponse&lt;Contact&gt;.
    /// </summary>
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class Contacts_LoadResponse : ILoadResponse<Contact>
    {

        /// <summary>
        /// A single contact under "Contacts_LoadResult"; null is possible when nothing is set.
        /// </summary>
        [DataMember(Name = "Contacts_LoadResult")]
        public Contact Result
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Unlike Contacts_Add there is no NewNotes and no Order value. Alphabetical ordering yields
    /// AuthenticationData, Contact, SendEmailAlert, which matches the declaration order.
    /// </summary>
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "Contacts_Update", Namespace = "http://www.alvora.com/")]
	[DataContract(Namespace = "http://www.alvora.com/")]
    [EntityCodeSpecificRequest(EntityCode.Contact)]
    public class Contacts_Update : IUpdateRequest<Contact>
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData")]
        public AuthenticationData AuthenticationData
        {
            get;
            set;
        }

        [XmlElement("Contact")]
        [DataMember(Name = "Contact")]
        public Contact SoapObj
        {
            get;
            set;
        }

        [XmlElement("SendEmailAlert")]
        [DataMember(Name = "SendEmailAlert")]
        public string SendEmailAlert
        {
            get;
            set;
        }
    }


    /// <summary>
    /// Empty body: an update reports nothing back beyond success or a fault.
    /// </summary>
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class Contacts_UpdateResponse : IUpdateResponse {}
}
