/*
 * Declares the two GET requests behind the team task board and the shapes of its data reply.
 * TeamTaskBoardDataGetRequest takes a project from the path plus entity code, status and optional
 * release, user and date range from the query, and is answered by TeamTaskBoardResponseCollection,
 * whose Results hold one TeamTaskBoardResponseSingle per board item.
 * TeamTaskBoardListingConfigGetRequest, on a separate config path, returns the board configuration
 * type from the nested Config namespace.
 */
namespace ralbeRio.Service.Entity.UI.TeamTaskBoard
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using Common;
    using Common.Attributes;
    using Common.Interfaces;
    using ServiceStack.ServiceHost;

    [DataContract]
    [Api(Description = "TeamTaskBoard service")]
    [Route("/ui/projects/{ProjectId}/teamtaskboard", "GET", Summary = "Returns data for listing")]
    public class TeamTaskBoardDataGetRequest : IRequestDto, IProjectSpecificDto, IReturn<TeamTaskBoardResponseCollection>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the board belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "EntityCode", IsRequired = true)]
        [ApiMember(Name = "EntityCode", ParameterType = "query", IsRequired = true)]
        public string EntityCode { get; set; }

        [DataMember(Name = "Status", IsRequired = true)]
        [ApiMember(Name = "Status", ParameterType = "query", IsRequired = true)]
        public string Status { get; set; }

        /// <summary>
        /// ReleaseId and UserId are non-nullable, so when the query omits them they remain 0 and a
        /// handler cannot tell an absent value from an explicit 0.
        /// </summary>
        [DataMember(Name = "ReleaseId", IsRequired = false)]
        [ApiMember(Name = "ReleaseId", ParameterType = "query", IsRequired = false)]
        public int ReleaseId { get; set; }

        [DataMember(Name = "UserId", IsRequired = false)]
        [ApiMember(Name = "UserId", ParameterType = "query", IsRequired = false)]
        public int UserId { get; set; }

        /// <summary>
        /// Nullable, so an omitted StartDate or EndDate stays null rather than becoming a default
        /// date.
        /// </summary>
        [DataMember(Name = "StartDate", IsRequired = false)]
        [ApiMember(Name = "StartDate", ParameterType = "query", IsRequired = false)]
        public DateTime? StartDate { get; set; }

        [DataMember(Name = "EndDate", IsRequired = false)]
        [ApiMember(Name = "EndDate", ParameterType = "query", IsRequired = false)]
        public DateTime? EndDate { get; set; }
    }

    [DataContract]
    [Api(Description = "TeamTaskBoard service")]
    [Route("/ui/projects/{ProjectId}/teamtaskboard/config", "GET", Summary = "Returns config for listing")]
    public class TeamTaskBoardListingConfigGetRequest : IRequestDto, IProjectSpecificDto, IReturn<Config.TeamTaskBoardListingConfigResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the board belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "EntityCode", IsRequired = true)]
        [ApiMember(Name = "EntityCode", ParameterType = "query", IsRequired = false)]
        public string EntityCode { get; set; }
    }

    [DataContract]
    [Api]
    public class TeamTaskBoardResponseSingle : IResponseDto, IEntityIdSpecificDto<int>, IProjectSpecificDto
    {
        [DataMember(Name = "Id")]
        [Description("Id")]
        public int Id { get; set; }

        [DataMember(Name = "ProjectId")]
        [Description("ProjectId")]
        public int ProjectId { get; set; }

        [DataMember(Name = "Title")]
        [Description("Title")]
        public string Title { get; set; }

        [DataMember(Name = "EntityCode")]
        [Description("EntityCode")]
        public string EntityCode { get; set; }

        [DataMember(Name = "AssigneeUserId")]
        [Description("AssigneeUserId")]
        public int AssigneeUserId { get; set; }

        [DataMember(Name = "AssignedToName")]
        [Description("AssignedToName")]
        public string AssignedToName { get; set; }

        [DataMember(Name = "StatusCode")]
        [Description("StatusCode")]
        public string StatusCode { get; set; }

        /// <summary>
        /// Hour figures use decimal, so fractional hours keep exact decimal values without binary
        /// floating-point rounding.
        /// </summary>
        [DataMember(Name = "EstHrs")]
        [Description("EstHrs")]
        public decimal EstHrs { get; set; }

        [DataMember(Name = "ActHrs")]
        [Description("ActHrs")]
        public decimal ActHrs { get; set; }

        [DataMember(Name = "EstHrsRemaining")]
        [Description("EstHrsRemaining")]
        public decimal EstHrsRemaining { get; set; }

        /// <summary>
        /// A whole number, unlike the decimal hour fields around it.
        /// </summary>
        [DataMember(Name = "PctComplete")]
        [Description("PctComplete")]
        public int PctComplete { get; set; }

        [DataMember(Name = "Variance")]
        [Description("Variance")]
        public decimal Variance { get; set; }

        /// <summary>
        /// ActStart and ActFinish are nullable and stay null when no date is set.
        /// </summary>
        [DataMember(Name = "ActStart")]
        [Description("ActStart")]
        public DateTime? ActStart { get; set; }

        [DataMember(Name = "ActFinish")]
        [Description("ActFinish")]
        public DateTime? ActFinish { get; set; }

        [DataMember(Name = "Overdue")]
        [Description("Overdue")]
        public bool Overdue { get; set; }
    }

    [DataContract]
    [Api]
    public class TeamTaskBoardResponseCollection : IResponseDto
    {
        /// <summary>
        /// Metadata and Results are both marked required in the data contract, so a reply is
        /// expected to carry both even when Results is empty.
        /// </summary>
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        [DataMember(Name = "Results", IsRequired = true)]
        public List<TeamTaskBoardResponseSingle> Results { get; set; }
    }
}
