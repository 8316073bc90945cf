/*
 * Request DTOs for project-task calls under the /ui/projects/{ProjectId}/projecttasks routes:
 * fetching combo elements for linking, deleting a task, getting one task by Id, and listing tasks
 * with grouping, filtering, search, sorting and output options. Each class ties its properties to
 * route placeholders or query parameters through ServiceStack Route and ApiMember attributes, and
 * to serialized names through DataContract and DataMember. The IReturn and IReturnVoid interfaces
 * declare each request's response type, and the shared marker interfaces and
 * EntityCodeSpecificRequestAttribute tag every request with the ProjectTask entity code.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Task
{
    /// <summary>
    /// Implements IReturn&lt;ElementsForLinkingResponseCollection&gt;, so a typed ServiceStack
    /// client gets that collection back from this GET.
    /// </summary>
    [DataContract]
    [Api(Description = "Contact service")]
    [Route("/ui/projects/{ProjectId}/projecttasks/comboelementsforlinking", "GET")]
    [EntityCodeSpecificRequestAttribute(ZALNETIA.Common.Constants.EntityCode.ProjectTask)]
    public class ProjectTaskComboElementsForLinkingGetRequest : IRequestDto, IProjectSpecificDto,
        IReturn<ElementsForLinkingResponseCollection>, IRequestComboForLinking, IRelatedTo<ZALNETIA.Common.Domain.ProjectTask>
    {
        /// <summary>
        /// Bound from the {ProjectId} route segment, which matches the "path" parameter type in its
        /// metadata.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// A plain bool, so an omitted query parameter reads as false.
        /// </summary>
        [DataMember(Name = "DontShowClosed")]
        [ApiMember(Name = "DontShowClosed", ParameterType = "query")]
        public bool DontShowClosed { get; set; }
        
        [DataMember(Name = "Search")]
        [ApiMember(Name = "Search", ParameterType = "query")]
        public string Search { get; set; }

        /// <summary>
        /// Nullable, so an omitted FolderId stays null rather than 0.
        /// </summary>
        [DataMember(Name = "FolderId")]
        [ApiMember(Name = "FolderId", Description="The ID of the folder containing the ProjectTask", ParameterType = "query")]
        public int? FolderId { get; set; }
    }
    
    /// <summary>
    /// Shares its route template with TaskGetByIdRequest; the HTTP verb decides which request a
    /// call binds to, DELETE here and GET there.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/projecttasks/{Id}", "DELETE", Summary = "Delete new projecttask", Notes = "The project with the specified ID must exist. The authenticating user must have the Delete privilege for ProjectTask.")]
    [EntityCodeSpecificRequestAttribute(ZALNETIA.Common.Constants.EntityCode.ProjectTask)]
    public class TaskDeleteRequest : IRequestDto, IReturnVoid, IEntityIdSpecificDto<int>, IProjectSpecificDto, ISequentialDto,
        IRequestDelete<int>, IRequestById<int>, IRelatedTo<ZALNETIA.Common.Domain.ProjectTask>
    {
        /// <summary>
        /// Filled from the {Id} route segment; IsRequired marks it required in the data contract.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The only optional member of the delete request; when the query omits it, it defaults to
        /// false.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }

    /// <summary>
    /// Returns a TaskResponseSingle for the task identified by the two path segments Id and
    /// ProjectId.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/projecttasks/{Id}", "GET")]
    [EntityCodeSpecificRequestAttribute(ZALNETIA.Common.Constants.EntityCode.ProjectTask)]
    public class TaskGetByIdRequest : IRequestDto, IReturn<TaskResponseSingle>, IEntityIdSpecificDto<int>, IProjectSpecificDto,
        IRequestById<int>, IRelatedTo<ZALNETIA.Common.Domain.ProjectTask>
    {
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
    
        /// <summary>
        /// The list request carries every optional query option as its own property, and the many
        /// marker interfaces it implements go with those members.
        /// </summary>
        [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/projecttasks", "GET")]
    [EntityCodeSpecificRequestAttribute(ZALNETIA.Common.Constants.EntityCode.ProjectTask)]
    public class TaskGetAllRequest : IReturn<TaskResponseCollection>, IProjectSpecificDto, IRequestAll, IRequestDto,
        IGroupingDto,
        IFilterDto, IFilterIdDto, IFolderIdDto, ISearchDto, ISortingDto, IShowInactiveDto, IOutputFormatDto, IReleaseDto, IReleaseIdDto,
        IRelatedTo<ZALNETIA.Common.Domain.ProjectTask>, IIncludeLinkedItemsDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Nullable like the other id filters, so null means no release was given while 0 stays a
        /// distinct value.
        /// </summary>
        [DataMember(Name = "ReleaseId")]
        [ApiMember(Name = "ReleaseId", Description="Id of the release the ProjectTask belongs to", ParameterType = "query")]
        public int? ReleaseId { get; set; }

        [DataMember(Name = "ReleaseType")]
        [ApiMember(Name = "ReleaseType", Description="Type of the release the defect belongs to", ParameterType = "query")]
        public string ReleaseType { get; set; }

        /// <summary>
        /// Offset and Limit are both nullable, so an absent value is kept apart from an explicit 0.
        /// </summary>
        [DataMember(Name = "Offset")]
        [ApiMember(Name = "Offset", ParameterType = "query")]
        public int? Offset { get; set; }

        [DataMember(Name = "Limit")]
        [ApiMember(Name = "Limit", ParameterType = "query")]
        public int? Limit { get; set; }

        /// <summary>
        /// A non-nullable bool, false unless the query sets it.
        /// </summary>
        [DataMember(Name = "SaveSettings")]
        [ApiMember(Name = "SaveSettings", ParameterType = "query")]
        public bool SaveSettings { get; set; }

        /// <summary>
        /// Grouping comes in three numbered field and value pairs, and each GroupingValueN goes
        /// with the GroupingFieldN of the same number.
        /// </summary>
        [DataMember(Name = "GroupingField1")]
        [ApiMember(Name = "GroupingField1", ParameterType = "query")]
        public string GroupingField1 { get; set; }

        [DataMember(Name = "GroupingValue1")]
        [ApiMember(Name = "GroupingValue1", ParameterType = "query")]
        public string GroupingValue1 { get; set; }

        [DataMember(Name = "GroupingField2")]
        [ApiMember(Name = "GroupingField2", ParameterType = "query")]
        public string GroupingField2 { get; set; }

        [DataMember(Name = "GroupingValue2")]
        [ApiMember(Name = "GroupingValue2", ParameterType = "query")]
        public string GroupingValue2 { get; set; }

        [DataMember(Name = "GroupingField3")]
        [ApiMember(Name = "GroupingField3", ParameterType = "query")]
        public string GroupingField3 { get; set; }
        [DataMember(Name = "GroupingValue3")]
        [ApiMember(Name = "GroupingValue3", ParameterType = "query")]
        public string GroupingValue3 { get; set; }

        /// <summary>
        /// Filter is a free-form string and FilterId an id; both can be sent on one request.
        /// </summary>
        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", ParameterType = "query")]
        public string Filter { get; set; }

        [DataMember(Name = "FilterId")]
        [ApiMember(Name = "FilterId", ParameterType = "query")]
        public int? FilterId { get; set; }

        [DataMember(Name = "FolderId")]
        [ApiMember(Name = "FolderId", ParameterType = "query")]
        public int? FolderId { get; set; }

        /// <summary>
        /// SearchWhere and SearchWhat are separate strings, and either may be null when left out of
        /// the query.
        /// </summary>
        [DataMember(Name = "SearchWhere")]
        [ApiMember(Name = "SearchWhere", ParameterType = "query")]
        public string SearchWhere { get; set; }

        [DataMember(Name = "SearchWhat")]
        [ApiMember(Name = "SearchWhat", ParameterType = "query")]
        public string SearchWhat { get; set; }

        /// <summary>
        /// A list of strings, so several sort entries can be passed; it is null when none are sent.
        /// </summary>
        [DataMember(Name = "Sorting")]
        [ApiMember(Name = "Sorting", ParameterType = "query")]
        public List<string> Sorting { get; set; }

        /// <summary>
        /// Nullable bool with three states: null when omitted, or an explicit true or false.
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", ParameterType = "query")]
        public bool? ShowInactive { get; set; }
        
        [DataMember(Name = "OutputFormat")]
        [ApiMember(Name = "OutputFormat", ParameterType = "query")]
        public string OutputFormat { get; set; }

        /// <summary>
        /// A plain bool, false when the query parameter is absent.
        /// </summary>
        [DataMember(Name = "IncludeLinkedItems")]
        [ApiMember(Name = "IncludeLinkedItems", ParameterType = "query")]
        public bool IncludeLinkedItems { get; set; }
    }
}
