/*
 * Defines the wire contracts for listing a project's email alerts, plus reply shapes that other
 * email alert requests reuse. A GET to /ui/projects/{ProjectId}/emailalerts binds the path id and
 * an optional CurrentProjectId query value into EmailAlertDataGetRequest. Its IReturn marker tells
 * typed ServiceStack clients to expect EmailAlertsResponseCollection, which holds paging metadata
 * and a list of EmailAlertResponseSingle records. EmailAlertResponseSingle is also the declared
 * reply of the get-by-id, post and patch requests. The per-user item types carry user id and State
 * pairs for the multiple-users endpoints, and EmailAlertSendEmailResponse reports one State flag.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Config;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.EmailAlert
{
    /// <summary>
    /// Lists a project's email alerts. The concatenated route resolves to
    /// /ui/projects/{ProjectId}/emailalerts, the same path as the POST that creates one, so only
    /// the HTTP verb picks the request type.
    /// </summary>
    [DataContract]
    [Api("Email alert service")]
    [EntityCodeSpecificRequest(EntityCode.Alert)]
    [Route("/ui/projects/{ProjectId}/emailalerts", "GET")]
    public class EmailAlertDataGetRequest : IProjectSpecificDto, IRequestDto, IReturn<EmailAlertsResponseCollection>, IRelatedTo<Alert>
    {
        /// <summary>
        /// Bound from the {ProjectId} route segment, so the route text and this property name must
        /// stay identical.
        /// </summary>
        [ApiMember(
            Name = "ProjectId",
            Description = "Id of the project the email alert belongs to",
            ParameterType = "path",
            IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }
        
        /// <summary>
        /// Nullable, so an omitted query value stays null instead of becoming 0. The multiple-users
        /// requests declare the same value as a plain int.
        /// </summary>
        [ApiMember(
            Name = "CurrentProjectId",
            Description = "Id of the project the email alert applies to",
            ParameterType = "query")]
        [DataMember(Name = "CurrentProjectId")]
        public int? CurrentProjectId { get; set; }
    }

    #region EmailAlertResponse

    /// <summary>
    /// Reply shape for the list request: Results holds one EmailAlertResponseSingle per alert, and
    /// Metadata carries the paging and sort data.
    /// </summary>
    [DataContract]
    [Api]
    public class EmailAlertsResponseCollection : IResponseDto
    {
        /// <summary>
        /// Contains pagination and sort data
        /// </summary>
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        /// <summary>
        /// An array of email alerts
        /// </summary>
        [DataMember(Name = "Results", IsRequired = true)]
        [Description("An array of email alerts")]
        public List<EmailAlertResponseSingle> Results { get; set; }
    }

    /// <summary>
    /// Single alert record, returned on its own by get-by-id, post and patch, and in bulk inside
    /// EmailAlertsResponseCollection. The DataMember names fix the JSON keys, so renaming a
    /// property leaves the wire format unchanged.
    /// </summary>
    [DataContract]
    [Api("Email alert service")]
    public class EmailAlertResponseSingle : IEntityIdSpecificDto<int>, IResponseDto, IProjectSpecificDto, IRelatedTo<Alert>
    {
        /// <summary>
        /// Typed as a string rather than a bool, so clients must compare text instead of testing a
        /// boolean.
        /// </summary>
        [DataMember(Name = "SendEmail")]
        [ApiMember(Name = "SendEmail", Description = "Indicates whether email sending is active")]
        public string SendEmail { get; set; }
        
        [DataMember(Name = "Editable")]
        [ApiMember(Name = "Editable", Description = "Indicates whether the record can be edited")]
        public bool Editable { get; set; }

        [DataMember(Name = "EntityName")]
        [Description("The email alert's Entity Name")]
        public string EntityName { get; set; }

        [DataMember(Name = "Id")]
        [Description("Unique identifier of the list")]
        public int Id { get; set; }
        
        [DataMember(Name = "ProjectId")]
        [Description("ProjectId")]
        public int ProjectId { get; set; }
        
        [DataMember(Name = "AppCode")]
        [Description("AppCode")]
        public string AppCode { get; set; }
        
        [DataMember(Name = "UserId")]
        [Description("UserId")]
        public int UserId { get; set; }
        
        [DataMember(Name = "EntityCode")]
        [Description("EntityCode")]
        public string EntityCode { get; set; }
        
        [DataMember(Name = "Title")]
        [Description("Title")]
        public string Title { get; set; }
        
        [DataMember(Name = "Description")]
        [Description("Description")]
        public string Description { get; set; }
        
        [DataMember(Name = "EventRule")]
        [Description("EventRule")]
        public string EventRule { get; set; }
        
        [DataMember(Name = "ColName")]
        [Description("ColName")]
        public string ColName { get; set; }
        
        [DataMember(Name = "OnUpdateValue")]
        [Description("OnUpdateValue")]
        public string OnUpdateValue { get; set; }
        
        [DataMember(Name = "AlertMessage")]
        [Description("AlertMessage")]
        public string AlertMessage { get; set; }
        
        [DataMember(Name = "ListTypeCode")]
        [Description("ListTypeCode")]
        public string ListTypeCode { get; set; }
        
        [DataMember(Name = "DeptId")]
        [Description("DeptId")]
        public int DeptId { get; set; }
        
        [DataMember(Name = "UpdateUserId")]
        [Description("UpdateUserId")]
        public int UpdateUserId { get; set; }
        
        [DataMember(Name = "UserName")]
        [Description("UserName")]
        public string UserName { get; set; }
        
        [DataMember(Name = "DateCreated")]
        [Description("DateCreated")]
        public System.DateTime DateCreated { get; set; }
        
        [DataMember(Name = "DateUpdated")]
        [Description("DateUpdated")]
        public System.DateTime DateUpdated { get; set; }
    }
    #endregion EmailAlertResponse

    /// <summary>
    /// Per-user row returned by the multiple-users GET: the user's id, full name and a State flag
    /// for that user.
    /// </summary>
    public class EmailAlertMultipleUsersResponseItem
    {
        [DataMember(Name = "UserId")]
        [Description("UserId")]
        public int UserId { get; set; }
        
        [DataMember(Name = "FullName")]
        [Description("FullName")]
        public string FullName { get; set; }
        
        [DataMember(Name = "State")]
        [Description("State")]
        public bool State { get; set; }
    }
    /// <summary>
    /// Per-user input for the multiple-users POST. It mirrors EmailAlertMultipleUsersResponseItem
    /// without FullName, so a client can send back the rows it read after changing State.
    /// </summary>
    public class EmailAlertMultipleUsersItem
    {
        [DataMember(Name = "UserId")]
        [Description("UserId")]
        public int UserId { get; set; }
        
        [DataMember(Name = "State")]
        [Description("State")]
        public bool State { get; set; }
    }


    /// <summary>
    /// Reply of the send-email-by-id POST, carrying only a State flag.
    /// </summary>
    public class EmailAlertSendEmailResponse : IResponseDto
    {
        [DataMember(Name = "State")]
        [Description("State")]
        public bool State { get; set; }
    }
}
