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
    /// Request for creating an email alert
    /// </summary>
    [DataContract]
    [Api("Email alert service")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.Alert)]
    [Route("/ui/projects/{ProjectId}/emailalerts", "POST")]
    public class EmailAlertPostRequest : IRequestPost, IReturn<EmailAlertResponseSingle>, ISequentialDto, IRelatedTo<Alert>, IProjectSpecificDto
    {
        /// <summary>
        /// The ID of the project to which the email alert belongs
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
        /// Title and the string members below are not required in the contract, so any of them left
        /// out of the body stays null and the client gets no error.
        /// </summary>
        [DataMember(Name = "Title")]
        [Description("Title")]
        public string Title { get; set; }
        [DataMember(Name = "Description")]
        [Description("Description")]
        public string Description { get; set; }
        /// <summary>
        /// Held as free text here; this contract puts no limit on which rule values are accepted.
        /// </summary>
        [DataMember(Name = "EventRule")]
        [Description("EventRule")]
        public string EventRule { get; set; }
        /// <summary>
        /// Paired with OnUpdateValue below; both are plain strings.
        /// </summary>
        [DataMember(Name = "ColName")]
        [Description("ColName")]
        public string ColName { get; set; }
        /// <summary>
        /// Stored as a string whatever the type of the column it refers to.
        /// </summary>
        [DataMember(Name = "OnUpdateValue")]
        [Description("OnUpdateValue")]
        public string OnUpdateValue { get; set; }
        /// <summary>
        /// The text carried by the alert e-mail.
        /// </summary>
        [DataMember(Name = "AlertMessage")]
        [Description("AlertMessage")]
        public string AlertMessage { get; set; }
        /// <summary>
        /// This string member hides the EntityCode type name inside the class. Inside this type, an
        /// unqualified EntityCode means the property, so the class attribute still resolves to the
        /// type only because it sits outside the class body.
        /// </summary>
        [DataMember(Name = "EntityCode")]
        [Description("EntityCode")]
        public string EntityCode { get; set; }
    }
}
