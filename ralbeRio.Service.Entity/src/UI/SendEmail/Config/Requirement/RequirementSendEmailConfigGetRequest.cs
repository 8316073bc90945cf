/*
 * Describes the GET request for the settings of the requirement send-email screen. ServiceStack
 * binds the {ProjectId} path segment to ProjectId, which is the only value this request carries.
 */
using System.Runtime.Serialization;

using ServiceStack.ServiceHost;

using ZALNETIA.Common.Constants;

using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.SendEmail.Config.Requirement
{

    /// <summary>
    /// The route segment is "functionalspecs" but the entity code is Requirement, so renaming
    /// either one leaves the other unchanged. Through IReturn, typed clients learn that the reply
    /// is a SendEmailConfigResponse.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/functionalspecs/sendemail/config", "GET", Summary = "Get config for SendEmail screen")]
    [EntityCodeSpecificRequestAttribute(EntityCode.Requirement)]
    public class RequirementSendEmailConfigGetRequest : IRequestDto, IProjectSpecificDto, IReturn<SendEmailConfigResponse>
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
