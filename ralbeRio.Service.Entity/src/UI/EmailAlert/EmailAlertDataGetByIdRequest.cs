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
    /// Requests data about an email alert by id
    /// </summary>
    [DataContract]
    [Api("Email alert service")]
    [EntityCodeSpecificRequest(EntityCode.Alert)]
    [Route("/ui/projects/{ProjectId}/emailalerts" + "/{" + nameof(Id)+"}", "GET")]
    public class EmailAlertDataGetByIdRequest : IRequestById<int>, IReturn<EmailAlertResponseSingle>, IRelatedTo<Alert>
    {
        /// <summary>
        /// Id of the project the email alert belongs to
        /// </summary>
        [ApiMember(
            Name = "ProjectId",
            Description = "Id of the project the email alert belongs to",
            ParameterType = "path",
            IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The ID of the email alert to get
        /// </summary>
        [ApiMember(
            Name = "Id",
            Description = "The ID of the email alert to get",
            ParameterType = "path",
            IsRequired = true)]
        [DataMember(Name = "Id", IsRequired = true)]
        public int Id { get; set; }
    }
}
