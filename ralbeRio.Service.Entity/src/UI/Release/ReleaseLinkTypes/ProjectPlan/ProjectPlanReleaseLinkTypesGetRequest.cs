/*
 * Declares the GET request at /ui/projects/{ProjectId}/projectplans/releaselinktypes, tagged with
 * the ProjectPlans entity code and answered with a Common.ComboboxResponse.
 */
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Release.ReleaseLinkTypes.ProjectPlan
{
    #region Requests

    /// <summary>
    /// The Api description names the release service, while the two sibling link-type requests each
    /// name their own entity's service.
    /// </summary>
    [DataContract]
    [Api(Description = "Release service")]
    [Route("/ui/projects/{ProjectId}/projectplans/releaselinktypes", "GET")]
    [EntityCodeSpecificRequest(EntityCode.ProjectPlans)]
    public class ProjectPlanReleaseLinkTypesGetRequest : IRequestDto, IProjectSpecificDto, IReturn<Common.ComboboxResponse>
    {
        #region Properties
        /// <summary>
        /// Bound from the {ProjectId} path segment.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        #endregion
    }

    #endregion
}
