/*
 * Describes the GET request for the settings of the send-email screen for a list. It is a
 * ServiceStack DTO that carries two values, ProjectId and ListManagerId, and both are filled from
 * segments of the route path.
 */
using System.Runtime.Serialization;

using ServiceStack.ServiceHost;

using ZALNETIA.Common.Constants;

using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.SendEmail.Config.List
{

    /// <summary>
    /// Unlike the other send-email config requests, this one also implements IListManagerIdDto, so
    /// code that works through that interface can read the list manager the list belongs to. Both
    /// DataMember values are marked IsRequired, so DataContract deserialization fails if either one
    /// is missing.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/sendemail/config", "GET", Summary = "Get config for SendEmail screen")]
    [EntityCodeSpecificRequestAttribute(EntityCode.List)]
    public class ListSendEmailConfigGetRequest : IRequestDto, IProjectSpecificDto, IListManagerIdDto, IReturn<SendEmailConfigResponse>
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

        /// <summary>
        /// This is the ListManagerId
        /// </summary>
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(
        	Name = "ListManagerId",
			Description = "ListManager Id the current list belongs to",
			ParameterType = "path",
			IsRequired = true)]
        public int ListManagerId { get; set; }

    }

}
