/*
 * GET request for the TestHost fast-edit configuration of a project, answered with a
 * ListingConfigResponse. Unlike the TestHost editor request, it takes no Id.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using System.ComponentModel;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.Config.TestHost
{
    /// <summary>
    /// TestHostFastEditConfigGetRequest.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testhosts/fastedit/config", "GET")]
    [EntityCodeSpecificRequest(EntityCode.TestHost)]
    public class TestHostFastEditConfigGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ListingConfigResponse>
    {
        #region Members

        /// <summary>
        /// The sole input, read from the path and marked required.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired=true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        #endregion
    }
}
