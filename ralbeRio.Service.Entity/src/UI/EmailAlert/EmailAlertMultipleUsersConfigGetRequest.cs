/*
 * Describes the GET to /ui/projects/{ProjectId}/emailalerts/multipleusers/config. It carries only
 * the project id and declares the base ListingConfigResponse as its reply, not the
 * EmailAlertListingConfigResponse subtype.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Config;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.EmailAlert
{
    /// <summary>
    /// Requests email alert multiple users config data.
    /// </summary>
    [DataContract]
    [Api("Email alert service")]
    [EntityCodeSpecificRequest(EntityCode.Alert)]
    [Route("/ui/projects/{ProjectId}/emailalerts" + "/multipleusers/config", "GET")]
    public class EmailAlertMultipleUsersConfigGetRequest : IProjectSpecificDto, IRequestDto, IReturn<ListingConfigResponse>
    {
        /// <summary>
        /// Filled from the {ProjectId} route segment; it is the request's only input.
        /// </summary>
        [ApiMember(
            Name = "ProjectId",
            Description = "Id of the project the email alert belongs to",
            ParameterType = "path",
            IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
