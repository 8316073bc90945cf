/*
 * Declares the GET request at /ui/projects/{ProjectId}/functionalspecs/releaselinktypes, tagged
 * with the Requirement entity code and answered with a Common.ComboboxResponse.
 */
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Release.ReleaseLinkTypes.Requirement
{
    #region Requests

    /// <summary>
    /// Uses the functionalspecs segment, matching the other requirement routes in this area.
    /// </summary>
    [DataContract]
    [Api(Description = "Requirement service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/releaselinktypes", "GET")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class RequirementReleaseLinkTypesGetRequest : IRequestDto, IProjectSpecificDto, IReturn<Common.ComboboxResponse>
    {
        #region Properties
        /// <summary>
        /// Bound from the {ProjectId} path segment and marked required.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        #endregion
    }

    #endregion
}
