/*
 * Describes the GET request for the settings of the defect send-email screen. It is a ServiceStack
 * DTO whose only input, ProjectId, is filled from the {ProjectId} segment of the route path.
 */
using System.Runtime.Serialization;

using ServiceStack.ServiceHost;

using ZALNETIA.Common.Constants;

using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.SendEmail.Config.Defect
{

    /// <summary>
    /// The route segment is "bugs" but the entity code is Defect. Through IReturn, typed clients
    /// learn that the reply is a SendEmailConfigResponse.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/bugs/sendemail/config", "GET", Summary = "Get config for SendEmail screen")]
    [EntityCodeSpecificRequestAttribute(EntityCode.Defect)]
    public class DefectSendEmailConfigGetRequest : IRequestDto, IProjectSpecificDto, IReturn<SendEmailConfigResponse>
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
