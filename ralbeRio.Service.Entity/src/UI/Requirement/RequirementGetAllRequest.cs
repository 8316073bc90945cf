/*
 * Request DTO for GET /ui/projects/{ProjectId}/functionalspecs, typed to return a
 * RequirementCollectionResponse, with every list option read from the query string. Its members
 * match the POST getall request in this folder one for one, so adding or renaming a list option in
 * one leaves the two out of step unless both are edited. It implements IProjectSpecificDto, which
 * the POST request does not, so only this one passes an IProjectSpecificDto type check.
 */
#region "Usings"

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Xml.Serialization;

#endregion

namespace ralbeRio.Service.Entity.UI.Requirement
{
	#region "RequirementGetAllRequest"

	[DataContract]
	[ServiceStack.ServiceHost.Api(Description = "Requirement service")]
	[Route("/ui/projects/{ProjectId}/functionalspecs", "GET", Summary = "Get list of Requirements", Notes = "*Requirement service notes*")]
	[EntityCodeSpecificRequest(EntityCode.Requirement)]
	public class RequirementGetAllRequest : IRequestAll, IReturn<RequirementCollectionResponse>, IGroupingDto, IFilterDto, IFilterIdDto, IFolderIdDto, IReleaseDto, IReleaseIdDto, ISearchDto, ISortingDto, IShowInactiveDto, IOutputFormatDto, IRelatedTo<ZALNETIA.Common.Domain.Requirement>, IIncludeLinkedItemsDto, IProjectSpecificDto
	{
		/// <summary>
		/// These paging values are nullable: null means the client sent nothing, which a handler
		/// can tell apart from 0.
		/// </summary>
		[DataMember(Name = "Offset")]
		[ApiMember(Name = "Offset", ParameterType = "query")]
		public int? Offset { get; set; }

        [DataMember(Name = "Limit")]
		[ApiMember(Name = "Limit", ParameterType = "query")]
		public int? Limit { get; set; }

        /// <summary>
        /// Non-nullable bool, so it is false whenever the query omits it.
        /// </summary>
        [DataMember(Name = "SaveSettings")]
		[ApiMember(Name = "SaveSettings", ParameterType = "query")]
		public bool SaveSettings { get; set; }

        /// <summary>
        /// Filled from the {ProjectId} path segment and also exposed through IProjectSpecificDto.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

        /// <summary>
        /// Filter text and FilterId are both optional and independent here; neither is checked
        /// against the other in this DTO.
        /// </summary>
        [DataMember(Name = "Filter")]
		[ApiMember(Name = "Filter", Description = "Filters description", ParameterType = "query")]
		public string Filter { get; set; }

        /// <summary>
        /// Three numbered field/value pairs: a value is read against the field with the same
        /// number, and unsent pairs remain null.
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
        /// Any string is accepted at this level, because the DTO enforces no list of formats.
        /// </summary>
        [DataMember(Name = "OutputFormat")]
		[ApiMember(Name = "OutputFormat", Description = "Specified in that file information must be saved", ParameterType = "query")]
		public string OutputFormat { get; set; }

        [DataMember(Name = "FilterId")]
		[ApiMember(Name = "FilterId", Description = "Filter id", ParameterType = "query")]
		public int? FilterId { get; set; }

        [DataMember(Name = "FolderId")]
		[ApiMember(Name = "FolderId", Description = "The ID of the folder containing the defect", ParameterType = "query")]
		public int? FolderId { get; set; }

        /// <summary>
        /// ReleaseId and ReleaseType are separate optional members, so one can be sent without the
        /// other.
        /// </summary>
        [DataMember(Name = "ReleaseId")]
		[ApiMember(Name = "ReleaseId", Description = "Id of the release the requirement belongs to", ParameterType = "query")]
		public int? ReleaseId { get; set; }

        [DataMember(Name = "ReleaseType")]
		[ApiMember(Name = "ReleaseType", Description = "Type of the release the requirement belongs to", ParameterType = "query")]
		public string ReleaseType { get; set; }

        /// <summary>
        /// This list is null when not sent, so check for null before enumerating.
        /// </summary>
        [DataMember(Name = "Sorting")]
		[ApiMember(Name = "Sorting", Description = "Fields to sort by. Comma-separated", ParameterType = "query")]
		public List<string> Sorting { get; set; }

        /// <summary>
        /// Tri-state: null when absent, otherwise the true or false that was sent.
        /// </summary>
        [DataMember(Name = "ShowInactive")]
		[ApiMember(Name = "ShowInactive", Description = "Show inactive", ParameterType = "query")]
		public bool? ShowInactive { get; set; }

        /// <summary>
        /// Both search strings are optional and stay null when omitted.
        /// </summary>
        [DataMember(Name = "SearchWhere")]
		[ApiMember(Name = "SearchWhere", Description = "Where to search", ParameterType = "query")]
		public string SearchWhere { get; set; }

        [DataMember(Name = "SearchWhat")]
		[ApiMember(Name = "SearchWhat", Description = "What to search", ParameterType = "query")]
		public string SearchWhat { get; set; }

        /// <summary>
        /// Defaults to false when the query leaves it out.
        /// </summary>
        [DataMember(Name = "IncludeLinkedItems")]
		[ApiMember(Name = "IncludeLinkedItems", ParameterType = "query")]
		public bool IncludeLinkedItems { get; set; }
	}

	#endregion
}
