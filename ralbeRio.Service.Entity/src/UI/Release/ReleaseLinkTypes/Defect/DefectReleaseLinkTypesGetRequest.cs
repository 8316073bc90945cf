/*
 * Declares the GET request at /ui/projects/{ProjectId}/bugs/releaselinktypes, tagged with the
 * Defect entity code; it returns a Common.ComboboxResponse rather than the recent-item collection.
 */
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Release.ReleaseLinkTypes.Defect
{
    #region Requests

    [DataContract]
    [Api(Description = "Defect service")]
    [Route("/ui/projects/{ProjectId}/bugs/releaselinktypes", "GET")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class DefectReleaseLinkTypesGetRequest : IRequestDto, IProjectSpecificDto, IReturn<Common.ComboboxResponse>
    {
        #region Properties
        /// <summary>
        /// Bound from the {ProjectId} path segment; unlike in the recent requests, its API metadata
        /// carries no description.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        #endregion
    }

    #endregion
}
