/*
 * Describes a PATCH call on one work-hour record in a project. The path gives ProjectId and Id,
 * the body carries only the fields to change, and the call is typed to return
 * WorkHourResponseSingle.
 */
using System;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;
using System.ComponentModel;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.WorkHour
{
    [DataContract]
    [Api(Description = "WorkHour service")]
    [Route("/ui/projects/{ProjectId}/workhours/{Id}", "PATCH")]
	[EntityCodeSpecificRequest(EntityCode.WorkHour)]
    public class WorkHourPatchRequest : IRequestPatch<int>, IReturn<WorkHourResponseSingle>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// The numeric and date fields are nullable, so a body that omits HrsWorked leaves it null
        /// rather than 0. This lets a handler tell an absent value from an explicit zero.
        /// </summary>
        [DataMember(Name = "HrsWorked")]
        [Description("HrsWorked")]
        public decimal? HrsWorked { get; set; }

        [DataMember(Name = "RemainingHours")]
        [Description("RemainingHours")]
        public decimal? RemainingHours { get; set; }

        [DataMember(Name = "PctComplete")]
        [Description("PctComplete")]
        public decimal? PctComplete { get; set; }

        [DataMember(Name = "DateWorked")]
        [Description("DateWorked")]
        public DateTime? DateWorked { get; set; }

        /// <summary>
        /// As a string, Description is null when omitted, but it can also arrive as an empty
        /// string, which is a separate value.
        /// </summary>
        [DataMember(Name = "Description")]
        [Description("Description")]
        public string Description { get; set; }
    }
}
