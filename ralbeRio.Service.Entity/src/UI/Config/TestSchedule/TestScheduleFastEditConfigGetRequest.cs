/*
 * GET request for the TestSchedule fast-edit configuration of a project. It takes only the project
 * and is answered with a ListingConfigResponse, like the Test and TestHost fast-edit requests.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using System.ComponentModel;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.Config.TestSchedule
{
    /// <summary>
    /// TestScheduleFastEditConfigGetRequest.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testschedules/fastedit/config", "GET")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class TestScheduleFastEditConfigGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ListingConfigResponse>
    {
        #region Members

        /// <summary>
        /// The request's only field, read from the path and marked required.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired=true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        #endregion
    }
}
