/*
 * Declares three GET requests, for recently created builds, iterations and releases, each tagged
 * with its own entity code and each returning the shared UI.Recent response collection. Their
 * routes use singular segments (build, iteration, release), unlike the plural segments of the
 * other requests, so clients must call exactly these paths.
 */
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.RecentCreated.Release
{
    #region Requests

    /// <summary>
    /// Routed at /ui/projects/{ProjectId}/build/recentcreated and tagged with the Builds entity
    /// code.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/build/recentcreated", "GET")]
    [EntityCodeSpecificRequest(EntityCode.Builds)]
    public class BuildRecentCreatedGetRequest : IRequestDto, IProjectSpecificDto, IReturn<UI.Recent.ResponseRecentItemCollection>
    {
        #region Properties
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        #endregion
    }

    /// <summary>
    /// Same shape as the build request, but tagged with the Iterations entity code and routed under
    /// iteration.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/iteration/recentcreated", "GET")]
    [EntityCodeSpecificRequest(EntityCode.Iterations)]
    public class IterationRecentCreatedGetRequest : IRequestDto, IProjectSpecificDto, IReturn<UI.Recent.ResponseRecentItemCollection>
    {
        #region Properties
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        #endregion
    }

    #endregion

    /// <summary>
    /// Declared outside the Requests region but otherwise shaped like the two requests above, and
    /// tagged with the Release entity code.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/release/recentcreated", "GET")]
    [EntityCodeSpecificRequest(EntityCode.Release)]
    public class ReleaseRecentCreatedGetRequest : IRequestDto, IProjectSpecificDto, IReturn<UI.Recent.ResponseRecentItemCollection>
    {
        #region Properties
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        #endregion
    }
}
