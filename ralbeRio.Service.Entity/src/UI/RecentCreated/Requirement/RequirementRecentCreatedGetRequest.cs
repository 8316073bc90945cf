/*
 * Declares the GET request for recently created requirements, tagged with the Requirement entity
 * code and returning the shared UI.Recent response collection.
 */
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.RecentCreated.Requirement
{
    #region Requests

    /// <summary>
    /// Uses the functionalspecs route segment rather than a requirements segment.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/functionalspecs/recentcreated", "GET")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class RequirementRecentCreatedGetRequest : IRequestDto, IProjectSpecificDto, IReturn<UI.Recent.ResponseRecentItemCollection>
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
