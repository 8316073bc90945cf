/*
 * Request DTO for POST /ui/projects/{ProjectId}/functionalspecs/getall, typed to return a
 * RequirementCollectionResponse. It carries the same members as the GET list request in this
 * folder: paging, grouping, filter, folder, release, search, sorting, inactive, output format and
 * linked-item options. Unlike that request, it does not implement IProjectSpecificDto, so an "is
 * IProjectSpecificDto" check is false for it.
 */
#region "Usings"

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.Common.Web;
using ServiceStack.ServiceHost;

#endregion

namespace ralbeRio.Service.Entity.UI.Requirement
{
	#region "RequirementDragAll"

	[DataContract]
	[ServiceStack.ServiceHost.Api(Description = "Requirement service")]
	[Route("/ui/projects/{ProjectId}/functionalspecs/getall", "POST", Summary = "Get list of Requirements", Notes = "*Requirement service notes*")]
	[EntityCodeSpecificRequest(EntityCode.Requirement)]
	public class RequirementDragAll : IRequestAll, IReturn<RequirementCollectionResponse>, IGroupingDto, IFilterDto, IFilterIdDto, IFolderIdDto, IReleaseDto, IReleaseIdDto, ISearchDto, ISortingDto, IShowInactiveDto, IOutputFormatDto, IRelatedTo<ZALNETIA.Common.Domain.Requirement>, IIncludeLinkedItemsDto
	{
		/// <summary>
		/// Offset and Limit are nullable, so a reader can tell an omitted value from an explicit 0.
		/// </summary>
		[DataMember(Name = "Offset")]
		[ApiMember(Name = "Offset", ParameterType = "query")]
		public int? Offset { get; set; }

        [DataMember(Name = "Limit")]
		[ApiMember(Name = "Limit", ParameterType = "query")]
		public int? Limit { get; set; }

        /// <summary>
        /// Plain bool, so an omitted value means false.
        /// </summary>
        [DataMember(Name = "SaveSettings")]
		[ApiMember(Name = "SaveSettings", ParameterType = "query")]
		public bool SaveSettings { get; set; }

        /// <summary>
        /// This is the only member bound from the route path, by matching the {ProjectId}
        /// placeholder name.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

        [DataMember(Name = "Filter")]
		[ApiMember(Name = "Filter", Description = "Filters description", ParameterType = "query")]
		public string Filter { get; set; }

        /// <summary>
        /// Grouping comes in three numbered pairs. Each GroupingValueN goes with the GroupingFieldN
        /// of the same number, and any pair is null when it is not sent.
        /// </summary>
        [DataMember(Name = "GroupingField1")]
		[ApiMember(Name = "GroupingField1", Description = "First field name for grouping", ParameterType = "query")]
		public string GroupingField1 { get; set; }

        [DataMember(Name = "GroupingValue1")]
		[ApiMember(Name = "GroupingValue1", Description = "First value for grouping", ParameterType = "query")]
		public string GroupingValue1 { get; set; }

        [DataMember(Name = "GroupingField2")]
		[ApiMember(Name = "GroupingField2", Description = "Second field name for grouping", ParameterType = "query")]
		public string GroupingField2 { get; set; }

        [DataMember(Name = "GroupingValue2")]
		[ApiMember(Name = "GroupingValue2", Description = "Second value for grouping", ParameterType = "query")]
		public string GroupingValue2 { get; set; }

        [DataMember(Name = "GroupingField3")]
		[ApiMember(Name = "GroupingField3", Description = "Third field name for grouping", ParameterType = "query")]
		public string GroupingField3 { get; set; }

        [DataMember(Name = "GroupingValue3")]
		[ApiMember(Name = "GroupingValue3", Description = "Third value for grouping", ParameterType = "query")]
		public string GroupingValue3 { get; set; }

        /// <summary>
        /// Free-form string; the DTO itself does not restrict which formats are sent.
        /// </summary>
        [DataMember(Name = "OutputFormat")]
		[ApiMember(Name = "OutputFormat", Description = "Specified in that file information must be saved", ParameterType = "query")]
		public string OutputFormat { get; set; }

        /// <summary>
        /// FilterId and the Filter string above are separate members, and both may appear in one
        /// request.
        /// </summary>
        [DataMember(Name = "FilterId")]
		[ApiMember(Name = "FilterId", Description = "Filter id", ParameterType = "query")]
		public int? FilterId { get; set; }

        [DataMember(Name = "FolderId")]
		[ApiMember(Name = "FolderId", Description = "The ID of the folder containing the defect", ParameterType = "query")]
		public int? FolderId { get; set; }

        [DataMember(Name = "ReleaseId")]
		[ApiMember(Name = "ReleaseId", Description = "Id of the release the requirement belongs to", ParameterType = "query")]
		public int? ReleaseId { get; set; }

        [DataMember(Name = "ReleaseType")]
		[ApiMember(Name = "ReleaseType", Description = "Type of the release the requirement belongs to", ParameterType = "query")]
		public string ReleaseType { get; set; }

        /// <summary>
        /// Declared as a list although the description calls it comma-separated. It is null when
        /// omitted, so readers must check before iterating.
        /// </summary>
        [DataMember(Name = "Sorting")]
		[ApiMember(Name = "Sorting", Description = "Fields to sort by. Comma-separated", ParameterType = "query")]
		public List<string> Sorting { get; set; }

        /// <summary>
        /// Nullable bool with three states: true, false, or null when not sent.
        /// </summary>
        [DataMember(Name = "ShowInactive")]
		[ApiMember(Name = "ShowInactive", Description = "Show inactive", ParameterType = "query")]
		public bool? ShowInactive { get; set; }

        /// <summary>
        /// SearchWhere and SearchWhat are independent strings, so either can be null without the
        /// other.
        /// </summary>
        [DataMember(Name = "SearchWhere")]
		[ApiMember(Name = "SearchWhere", Description = "Where to search", ParameterType = "query")]
		public string SearchWhere { get; set; }

        [DataMember(Name = "SearchWhat")]
		[ApiMember(Name = "SearchWhat", Description = "What to search", ParameterType = "query")]
		public string SearchWhat { get; set; }

        /// <summary>
        /// Plain bool, so an omitted value means false.
        /// </summary>
        [DataMember(Name = "IncludeLinkedItems")]
		[ApiMember(Name = "IncludeLinkedItems", ParameterType = "query")]
		public bool IncludeLinkedItems { get; set; }
	}

	#endregion
}
