/*
 * Declares the GET request for recent requirements, tagged with the Requirement entity code and
 * returning a ResponseRecentItemCollection.
 */
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Recent.Requirement
{
    #region Requests

    /// <summary>
    /// The route segment is functionalspecs, not requirements, so clients must call that path.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/functionalspecs/recent", "GET")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class RequirementRecentGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseRecentItemCollection>
    {
        #region Properties
        /// <summary>
        /// Bound from the {ProjectId} path segment.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        #endregion
    }

    #endregion
}
