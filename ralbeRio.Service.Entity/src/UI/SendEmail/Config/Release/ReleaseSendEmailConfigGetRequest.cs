/*
 * Describes the GET request for the settings of the release send-email screen. ServiceStack binds
 * the {ProjectId} path segment to ProjectId, which is the only value this request carries.
 */
using System.Runtime.Serialization;

using ServiceStack.ServiceHost;

using ZALNETIA.Common.Constants;

using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.SendEmail.Config.Release
{

    /// <summary>
    /// It is tagged with EntityCode.Release and typed to return SendEmailConfigResponse. It differs
    /// from the other send-email config requests only in its "releases" route segment and its
    /// entity code.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/releases/sendemail/config", "GET", Summary = "Get config for SendEmail screen")]
    [EntityCodeSpecificRequestAttribute(EntityCode.Release)]
    public class ReleaseSendEmailConfigGetRequest : IRequestDto, IProjectSpecificDto, IReturn<SendEmailConfigResponse>
    {

        /// <summary>
        /// Requires that this request is into a specific project
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(
        	Name = "ProjectId",
			Description = "The ID of the project", 
			ParameterType = "path", 
			IsRequired = true)]
        public int ProjectId { get; set; }

    }

}
