/*
 * Describes a POST that adds many work-hour items to one project in a single call and is answered
 * with a BulkOperationsResponse.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.BulkOperations.Response;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.WorkHour
{
    [DataContract]
    [Api(Description = "WorkHour service")]
    [Route("/ui/projects/{ProjectId}/workhours/bulkadd", "POST")]
    [EntityCodeSpecificRequest(EntityCode.WorkHour)]
    public class WorkHourPostArrayRequest : IReturn<BulkOperationsResponse>, IProjectSpecificDto, IRequestPost, IRequestDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// This is not marked required, so Items may be absent or empty, and this class enforces no
        /// count.
        /// </summary>
        [DataMember(Name = "Items")]
        [Description("Items")]
        public WorkHourPostArrayItem[] Items { get; set; }
    }
}
