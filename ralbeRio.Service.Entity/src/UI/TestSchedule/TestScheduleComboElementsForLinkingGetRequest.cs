/*
 * Request DTO for a GET on a project's test schedules that declares
 * ElementsForLinkingResponseCollection as its reply. ServiceStack fills ProjectId from the
 * {ProjectId} path segment, and DontShowClosed, Search and FolderId from the query string.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.TestSchedule
{
    [DataContract]
    [Api(Description = "TestShedule service")]
    [Route("/ui/projects/{ProjectId}/testschedules/comboelementsforlinking", "GET")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class TestScheduleComboElementsForLinkingGetRequest : IRequestComboForLinking, IRequestDto, IProjectSpecificDto,
        IReturn<ElementsForLinkingResponseCollection>, IRelatedTo<ZALNETIA.Common.Domain.TestSchedule>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project, to which the test's schedules belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// A plain bool, so omitting the parameter leaves it false.
        /// </summary>
        [DataMember(Name = "DontShowClosed")]
        [ApiMember(Name = "DontShowClosed", Description = "Specifies whether the test's schedules are closed", ParameterType = "query")]
        public bool DontShowClosed { get; set; }

        [DataMember(Name = "Search")]
        [ApiMember(Name = "Search", Description = "The search expression to apply to the returned list", ParameterType = "query")]
        public string Search { get; set; }

        /// <summary>
        /// Nullable, so a request without FolderId leaves it null rather than 0.
        /// </summary>
        [DataMember(Name = "FolderId")]
        [ApiMember(Name = "FolderId", ParameterType = "query")]
        public int? FolderId { get; set; }
    }
}
