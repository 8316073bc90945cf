/*
 * Shapes the single list manager named as the reply of both the by-id GET and the PATCH requests.
 * It carries identity and classification, group data, audit data with the updating user's id and
 * name, display settings, and the list behaviors in three forms. Because the class is marked
 * DataContract, only members with DataMember form part of the serialized contract.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.ListManager
{
    /// <summary>
    /// Reply type only, so it carries no Route. Its Id is an int like the Id of the requests that
    /// return it.
    /// </summary>
    [DataContract]
    [Api("ListManager service")]
    public class ListManagerResponseSingle : IEntityIdSpecificDto<int>, IResponseDto, IRelatedTo<ListManagerEntity>
    {
        /// <summary>
        /// Unique List reference number
        /// </summary>
        [DataMember(Name = "Id")]
        [Description("Unique identifier of the list")]
        public int Id { get; set; }

        /// <summary>
        /// AppCode
        /// </summary>
        [DataMember(Name = "AppCode")]
        [Description("AppCode")]
        public string AppCode { get; set; }

        /// <summary>
        /// List Type
        /// </summary>
        [DataMember(Name = "ListTypeCode")]
        [Description("ListTypeCode")]
        public string ListTypeCode { get; set; }

        /// <summary>
        /// ListName
        /// </summary>
        [DataMember(Name = "ListName")]
        [Description("ListName")]
        public string ListName { get; set; }

        /// <summary>
        /// Description
        /// </summary>
        [DataMember(Name = "Description")]
        [Description("Description")]
        public string Description { get; set; }

        /// <summary>
        /// GroupId
        /// </summary>
        [DataMember(Name = "GroupId")]
        [Description("GroupId")]
        public int? GroupId { get; set; }

        /// <summary>
        /// GroupType
        /// </summary>
        [DataMember(Name = "GroupType")]
        [Description("GroupType")]
        public string GroupType { get; set; }

        /// <summary>
        /// Foreign key, references to UpdateUserId
        /// </summary>
        [DataMember(Name = "UpdateUserId")]
        [Description("UpdateUserId")]
        public int UpdateUserId { get; set; }

        /// <summary>
        /// Date of creation
        /// </summary>
        [DataMember(Name = "DateCreated")]
        [Description("DateCreated")]
        public DateTime DateCreated { get; set; }

        /// <summary>
        /// Date of last update
        /// </summary>
        [DataMember(Name = "DateUpdated")]
        [Description("DateUpdated")]
        public DateTime DateUpdated { get; set; }

        /// <summary>
        /// List visibility
        /// </summary>
        [DataMember(Name = "ListVisibility")]
        [Description("ListVisibility")]
        public string ListVisibility { get; set; }

        /// <summary>
        /// List data separated by
        /// </summary>
        [DataMember(Name = "ListDataSeparatedBy")]
        [Description("ListDataSeparatedBy")]
        public string ListDataSeparatedBy { get; set; }

        /// <summary>
        /// Related to update user name
        /// </summary>
        [DataMember(Name = "UserName")]
        [Description("UserName")]
        public string UserName { get; set; }


        /// <summary>
        /// Category
        /// </summary>
        [DataMember(Name = "Category")]
        [Description("Category")]
        public string Category { get; set; }

        /// <summary>
        /// Caption as a plain string, the same type ListManagerPatchRequest sends for it.
        /// </summary>
        [DataMember(Name = "ListCaption")]
        [Description("ListCaption")]
        public string ListCaption { get; set; }

        /// <summary>
        /// Edit caption, mirroring ListEditCaption on the PATCH request.
        /// </summary>
        [DataMember(Name = "ListEditCaption")]
        [Description("ListEditCaption")]
        public string ListEditCaption { get; set; }

        /// <summary>
        /// Behaviors as a List of ComboboxItem, whereas the PATCH request sends them as one string.
        /// This member and the two below hold the same setting in different forms.
        /// </summary>
        [DataMember(Name = "ListBehaviors")]
        [Description("ListBehaviors")]
        public List<ComboboxItem> ListBehaviors { get; set; }

        /// <summary>
        /// String form of the behaviors, serialized alongside the list form.
        /// </summary>
        [DataMember(Name = "ListBehaviorsString")]
        [Description("ListBehaviorsString")]
        public string ListBehaviorsString { get; set; }

        /// <summary>
        /// Has no DataMember attribute, so data-contract serialization of this DataContract class
        /// leaves it out of the reply. It is only visible to code holding the object.
        /// </summary>
        public string ListBehaviorsRaw { get; set; }

    }
}
