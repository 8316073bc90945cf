using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.EmailAlert
{
    /// <summary>
    /// Request for deleting an email alert
    /// </summary>
    [DataContract]
    [Api("Email alert service")]
    [EntityCodeSpecificRequest(EntityCode.Alert)]
    [Route("/ui/projects/{ProjectId}/emailalerts" + "/{" + nameof(Id) + "}", "DELETE")]
    public class EmailAlertDeleteRequest : IRequestDelete<int>, ISequentialDto, IReturnVoid, IRelatedTo<Alert>
    {
        /// <summary>
        /// The ID of the project to which the email alert will be added
        /// </summary>
        [ApiMember(
            Name = "ProjectId",
            Description = "The ID of the project to which the email alert will be added",
            ParameterType = "path",
            IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The ID of the email alert to delete
        /// </summary>
        [ApiMember(Name="Id", Description="The ID of the email alert to delete", ParameterType="path", IsRequired=true)]
        [DataMember(Name = "Id", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// A boolean that indicates whether this request is part of a sequential request.
        /// Sequential requests should always allow for the sorting of items in order to allow the user to manage custom sort options.
        /// </summary>
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        [DataMember(Name = "IsSequentialRequest")]
        public bool IsSequentialRequest { get; set; }
    }
}
