/*
 * Describes one report definition as returned inside ReportCollectionResponse. It joins ids with
 * their display names (project, release, filter and user), carries field, sort and linked-item
 * lists, and adds boolean options. Every member is optional in the contract, so an absent value
 * type falls back to 0 or false and an absent list or string to null.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Domain;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Reports
{
    [DataContract]
    [Api]
    public class ReportResponseSingle : IResponseDto, IEntityIdSpecificDto<int>, IRelatedTo<CrView>
    {
        [DataMember(Name="Id", IsRequired=false)]
        public int Id { get; set; }

        [DataMember(Name="ReportName", IsRequired=false)]
        public string ReportName { get; set; }

        [DataMember(Name="Type", IsRequired=false)]
        public string Type { get; set; }

        [DataMember(Name="EntityCode", IsRequired=false)]
        public string EntityCode { get; set; }

        [DataMember(Name="ProjectId", IsRequired=false)]
        public int ProjectId { get; set; }

        [DataMember(Name="ProjectName", IsRequired=false)]
        public string ProjectName { get; set; }

        /// <summary>
        /// ReleaseId and FilterId are plain ints, so when a value is missing it deserializes as 0,
        /// while the matching name is null.
        /// </summary>
        [DataMember(Name="ReleaseId", IsRequired=false)]
        public int ReleaseId { get; set; }

        [DataMember(Name="ReleaseName", IsRequired=false)]
        public string ReleaseName { get; set; }

        [DataMember(Name="FilterId", IsRequired=false)]
        public int FilterId { get; set; }

        [DataMember(Name="FilterName", IsRequired=false)]
        public string FilterName { get; set; }

        /// <summary>
        /// The date is nullable, so it can be sent as null instead of as a default DateTime.
        /// </summary>
        [DataMember(Name="DateLastRun", IsRequired=false)]
        public DateTime? DateLastRun { get; set; }

        /// <summary>
        /// Uses the same Value/Caption ReportFieldDto that the fields lookup response returns.
        /// </summary>
        [DataMember(Name="Fields", IsRequired=false)]
        public List<ReportFieldDto> Fields { get; set; }

        /// <summary>
        /// Each entry names a field by Value and gives its direction with Desc. The list keeps its
        /// order through serialization, so entry order is the sort precedence the client sees.
        /// </summary>
        [DataMember(Name="SortBy", IsRequired=false)]
        public List<SortByFieldDto> SortBy { get; set; }

        /// <summary>
        /// Selections are returned as Value/Caption objects, whereas ReportSaveRequest sends the
        /// same selection as a list of strings.
        /// </summary>
        [DataMember(Name="SelectedLinkedItems", IsRequired=false)]
        public List<ReportLinkedItemDto> SelectedLinkedItems { get; set; }

        [DataMember(Name="TimeInStatus", IsRequired=false)]
        public bool TimeInStatus { get; set; }

        [DataMember(Name="AdHocRelease", IsRequired=false)]
        public bool AdHocRelease { get; set; }

        [DataMember(Name="AdHocTestRuns", IsRequired=false)]
        public bool AdHocTestRuns { get; set; }

        [DataMember(Name="IsPublic", IsRequired=false)]
        public bool IsPublic { get; set; }

        [DataMember(Name="CanEdit", IsRequired=false)]
        public bool CanEdit { get; set; }

        [DataMember(Name="UserId", IsRequired=false)]
        public int UserId { get; set; }

        [DataMember(Name="UserName", IsRequired=false)]
        public string UserName { get; set; }

        /// <summary>
        /// Both skip flags are plain bools here, while ReportProjectsRequest takes SkipAllProjects
        /// as bool?. A response therefore carries true or false, never null.
        /// </summary>
        [DataMember(Name="SkipAllProjects", IsRequired=false)]
        public bool SkipAllProjects { get; set; }

        [DataMember(Name="SkipAllReleases", IsRequired=false)]
        public bool SkipAllReleases { get; set; }

        [DataMember(Name="HideLinkedItems", IsRequired=false)]
        public bool HideLinkedItems { get; set; }

        /// <summary>
        /// Shares its name with the optional FormName query value on ReportFieldsRequest.
        /// </summary>
        [DataMember(Name="FormName", IsRequired=false)]
        public string FormName { get; set; }

        [DataMember(Name="HasExternalLinks", IsRequired=false)]
        public bool HasExternalLinks { get; set; }
    }
}
