/*
 * Describes a GET that returns the configuration for posting work hours for one project and user,
 * along with the response types it comes back as. The response is a ListingConfigResponse extended
 * with an RteEnabled flag and the entities that hours can be posted to. Each entity carries its
 * caption, completion and hour totals.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Config;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.WorkHour
{
    [DataContract]
    [Api(Description = "WorkHour service")]
    [Route("/ui/projects/{ProjectId}/workhours/posting/config", "GET",
        Summary = "Returns config for posting of hours")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.WorkHour)]
    public class WorkHourPostingConfigGetRequest : IRequestDto, IProjectSpecificDto,
        IReturn<WorkHourPostingConfigResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the WorkHour belongs",
            ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "EntityCode", IsRequired = true)]
        [ApiMember(Name = "EntityCode", ParameterType = "query", IsRequired = true)]
        public string EntityCode { get; set; }

        /// <summary>
        /// This is required in the query together with EntityCode, so a call looks like
        /// /ui/projects/5/workhours/posting/config?EntityCode=...&amp;UserId=3, with the project
        /// taken from the path.
        /// </summary>
        [DataMember(Name = "UserId", IsRequired = true)]
        [ApiMember(Name = "UserId", ParameterType = "query", IsRequired = true)]
        public int UserId { get; set; }
    }

    public class WorkHourPostingConfigResponse : ListingConfigResponse
    {
        [DataMember(Name = "Entities")]
        [Description("Entities")]
        public WorkHourPostingEntityItemResponse[] Entities { get; set; }

        [DataMember(Name = "RteEnabled")]
        [Description("RteEnabled")]
        public bool RteEnabled { get; set; }
    }

    public class WorkHourPostingEntityItemResponse : IResponseDto
    {
        [DataMember(Name = "Id")]
        [Description("Id")]
        public int Id { get; set; }

        [DataMember(Name = "Caption")]
        [Description("Caption")]
        public string Caption { get; set; }

        /// <summary>
        /// PctComplete is an int here, while WorkHourPatchRequest uses decimal?, so a fractional
        /// percent has no place in this type.
        /// </summary>
        [DataMember(Name = "PctComplete")]
        [Description("PctComplete")]
        public int PctComplete { get; set; }

        /// <summary>
        /// The three hour figures are plain decimals that cannot be null, so an entity with no
        /// hours set shows 0.
        /// </summary>
        [DataMember(Name = "EstHours")]
        [Description("EstHours")]
        public decimal EstHours { get; set; }

        [DataMember(Name = "ActHours")]
        [Description("ActHours")]
        public decimal ActHours { get; set; }

        [DataMember(Name = "RemainingHours")]
        [Description("RemainingHours")]
        public decimal RemainingHours { get; set; }
    }
}
