/*
 * GET request for the Test fast-edit configuration of a project. Unlike the editor request it has
 * no Id, and its reply type is ListingConfigResponse, the toolbar, column, action, sorting and
 * paging structure.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using System.ComponentModel;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.Config.Test
{
    /// <summary>
    /// TestFastEditConfigGetRequest.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/tests/fastedit/config", "GET")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestFastEditConfigGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ListingConfigResponse>
    {
        #region Members

        /// <summary>
        /// The only input, taken from the {ProjectId} path segment.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired=true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        #endregion
    }
}
