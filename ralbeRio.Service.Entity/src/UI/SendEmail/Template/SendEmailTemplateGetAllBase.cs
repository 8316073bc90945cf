#region Using

using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

#endregion

namespace ralbeRio.Service.Entity.UI.SendEmail.Template
{
    /// <summary>
    /// GetAll Template
    /// </summary>
    /// <seealso cref="SendEmailTemplateResponseCollection" />
    public class SendEmailTemplateGetAllBase : IRequestAll, IRequestDto, IProjectSpecificDto, IReturn<SendEmailTemplateResponseCollection>
    {
        #region Implementation of IProjectSpecificDto

        /// <summary>
        /// ProjectId
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        #endregion

        #region Implementation of IRequestAll

        /// <summary>
        /// The number of entries to skip before return (of the filtered data)
        /// </summary>
        [DataMember(Name = "Offset")]
        [ApiMember(Name = "Offset", Description = "The number of entries to skip before return", ParameterType = "query")]
        public int? Offset
        {
            // Null means no offset was sent. ProjectId comes from the route path instead.
            get;
            set;
        }

        /// <summary>
        /// The maximum number of entries to return
        /// </summary>
        [DataMember(Name = "Limit")]
        [ApiMember(Name = "Limit", Description = "The maximum number of entries to return", ParameterType = "query")]
        public int? Limit
        {
            // Null means no limit was sent. This type has no sorting, filter or search members.
            get;
            set;
        }
        #endregion

        /// <summary>
        /// Should be used for UI
        /// Clients will send userSettings as part of the request so it can be stored for that user
        /// </summary>
        [DataMember(Name = "SaveSettings")]
        [ApiMember(Name = "SaveSettings", ParameterType = "query")]
        public bool SaveSettings
        {
            // A plain bool, so it is false unless the query sets it.
            get;
            set;
        }


    }
}
