/*
 * GET request for the TestSet fast-edit configuration of a project. The Test, TestHost and
 * TestSchedule fast-edit requests reply with ListingConfigResponse, but this one declares
 * EditorConfigResponse as its reply type.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using System.ComponentModel;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.Config.TestSet
{
    /// <summary>
    /// TestSetFastEditConfigGetRequest.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testsets/fastedit/config", "GET")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetFastEditConfigGetRequest : IRequestDto, IProjectSpecificDto, IReturn<EditorConfigResponse>
    {
        #region Members

        /// <summary>
        /// The only input, taken from the path.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired=true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        #endregion
    }
}
