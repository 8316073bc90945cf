using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using System.ComponentModel;
using ralbeRio.Service.Entity.UI.Config;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.EmailAlert
{
    /// <summary>
    /// Email alert patch request
    /// </summary>
    [DataContract]
    [Api("Email Alert Service")]
    [EntityCodeSpecificRequest(EntityCode.Alert)]
    [Route("/ui/projects/{ProjectId}/emailalerts" + "/{" + nameof(Id) + "}", "PATCH")]
    public class EmailAlertPatchRequest : IRequestPatch<int>, IReturn<EmailAlertResponseSingle>, ISequentialDto, IRelatedTo<Alert>, IProjectSpecificDto
    {
        /// <summary>
        /// The ID of the email alert to update
        /// </summary>
        [ApiMember(Name="Id", Description="The ID of the email alert to update", ParameterType="path", IsRequired=true)]
        [DataMember(Name = "Id", IsRequired = true)]
        public int Id { get; set; }
        
        /// <summary>
        /// Id of the project the email alert belongs to
        /// </summary>
        [ApiMember(
            Name = "ProjectId",
            Description = "The ID of the project to which the email alert belongs",
            ParameterType = "path",
            IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }
        
        /// <summary>
        /// A boolean that indicates whether this request is part of a sequential request.
        /// Sequential requests should always allow for the sorting of items in order to allow the user to manage custom sort options.
        /// </summary>
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        [DataMember(Name = "IsSequentialRequest")]
        public bool IsSequentialRequest { get; set; }
        
        /// <summary>
        /// This request has no EntityCode member, so the entity code an alert is created with
        /// cannot be changed through PATCH.
        /// </summary>
        [DataMember(Name = "Title")]
        [Description("Title")]
        public string Title { get; set; }
        [DataMember(Name = "Description")]
        [Description("Description")]
        public string Description { get; set; }
        /// <summary>
        /// A member that is absent from the body deserializes to null, the same as one sent as
        /// null. The contract alone cannot tell the two apart.
        /// </summary>
        [DataMember(Name = "EventRule")]
        [Description("EventRule")]
        public string EventRule { get; set; }
        /// <summary>
        /// Often sent together with OnUpdateValue; both are optional strings.
        /// </summary>
        [DataMember(Name = "ColName")]
        [Description("ColName")]
        public string ColName { get; set; }
        /// <summary>
        /// Text value, as in the create request.
        /// </summary>
        [DataMember(Name = "OnUpdateValue")]
        [Description("OnUpdateValue")]
        public string OnUpdateValue { get; set; }
        /// <summary>
        /// Optional, like the other editable strings.
        /// </summary>
        [DataMember(Name = "AlertMessage")]
        [Description("AlertMessage")]
        public string AlertMessage { get; set; }
    }
}
