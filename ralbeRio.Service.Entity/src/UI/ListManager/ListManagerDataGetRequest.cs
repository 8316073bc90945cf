/*
 * Declares the request contracts for reading list managers within a project.
 * ListManagerDataDragALL, on a POST route, and ListManagerDataGetRequest, on a GET route, carry
 * the same set of options. These are paging through Offset and Limit, a filter text or filter id,
 * a search field and term, sort fields, an output format, an inactive toggle, a settings flag and
 * three grouping field/value pairs. Both declare ResponseListManagerCollection as their reply.
 * ListManagerDataGetByIdRequest instead names one list manager by project and id and declares
 * ListManagerResponseSingle as its reply.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.ListManager
{
    /// <summary>
    /// POST twin of ListManagerDataGetRequest below: its members, names and attributes match that
    /// class one for one, and only the verb and the fixed getall segment of the route differ. A
    /// member added to one class and not the other is accepted on one of the two routes only.
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequest(EntityCode.ListManager)]
    [Api("ListManager service")]
    [Route("/ui/projects/{ProjectId}/listmanager/getall", "POST", Summary = @"Returns the list of ListManagers")]
    public class ListManagerDataDragALL : IProjectSpecificDto, IRequestAll,
        IRequestDto, IGroupingDto, IReturn<ResponseListManagerCollection>, IFilterDto,
        IFilterIdDto, ISearchDto, ISortingDto, IOutputFormatDto, IRelatedTo<ListManagerEntity>
    {
        /// <summary>
        /// Id of the project
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true, Description = "Id of the project")]
        public int ProjectId { get; set; }

        /// <summary>
        /// Number of entries to skip
        /// </summary>
        [DataMember(Name = "Offset")]
        [ApiMember(Name = "Offset", ParameterType = "query", Description = "The number of entries to skip before return")]
        public int? Offset { get; set; }

        /// <summary>
        /// Maximum number of entries
        /// </summary>
        [DataMember(Name = "Limit")]
        [ApiMember(Name = "Limit", ParameterType = "query", Description = "The maximum number of entries to return")]
        public int? Limit { get; set; }

        /// <summary>
        /// Save settings
        /// </summary>
        [DataMember(Name = "SaveSettings")]
        [ApiMember(Name = "SaveSettings", ParameterType = "query")]
        public bool SaveSettings { get; set; }

        /// <summary>
        /// Filters description
        /// </summary>
        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", ParameterType = "query", Description = "Filters description")]
        public string Filter { get; set; }

        /// <summary>
        /// Filter id
        /// </summary>
        [DataMember(Name = "FilterId")]
        [ApiMember(Name = "FilterId", ParameterType = "query", Description = "Filter id")]
        public int? FilterId { get; set; }

        /// <summary>
        /// Where to search
        /// </summary>
        [DataMember(Name = "SearchWhere")]
        [ApiMember(Name = "SearchWhere", ParameterType = "query", Description = "Where to search")]
        public string SearchWhere { get; set; }

        /// <summary>
        /// What to search
        /// </summary>
        [DataMember(Name = "SearchWhat")]
        [ApiMember(Name = "SearchWhat", ParameterType = "query", Description = "What to search")]
        public string SearchWhat { get; set; }

        /// <summary>
        /// Output format
        /// </summary>
        [DataMember(Name = "OutputFormat")]
        [ApiMember(Name = "OutputFormat", ParameterType = "query", Description = "Specified in that file information must be saved")]
        public string OutputFormat { get; set; }

        /// <summary>
        /// Fields to sort by
        /// </summary>
        [DataMember(Name = "Sorting")]
        [ApiMember(Name = "Sorting", ParameterType = "query", Description = "Fields to sort by. Comma-separated")]
        public List<string> Sorting { get; set; }

        /// <summary>
        /// Show inactive
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", ParameterType = "query", Description = "Show inactive")]
        public bool? ShowInactive { get; set; }

        /// <summary>
        /// Grouping is given as up to three numbered levels, each a field name paired with a value.
        /// This names the first level, and GroupingValue1 holds its value.
        /// </summary>
        [DataMember(Name = "GroupingField1")]
        [ApiMember(Name = "GroupingField1", ParameterType = "query", Description = "First field name for grouping")]
        public string GroupingField1 { get; set; }

        /// <summary>
        /// Value belonging to GroupingField1. Like every grouping member it is a plain string, so
        /// it stays null when the caller leaves it out.
        /// </summary>
        [DataMember(Name = "GroupingValue1")]
        [ApiMember(Name = "GroupingValue1", ParameterType = "query", Description = "First value for grouping")]
        public string GroupingValue1 { get; set; }

        /// <summary>
        /// Field name of the second level. The levels are separate properties rather than a list,
        /// so this contract fixes the grouping depth at three.
        /// </summary>
        [DataMember(Name = "GroupingField2")]
        [ApiMember(Name = "GroupingField2", ParameterType = "query", Description = "Second field name for grouping")]
        public string GroupingField2 { get; set; }

        /// <summary>
        /// Value belonging to GroupingField2 for the second level.
        /// </summary>
        [DataMember(Name = "GroupingValue2")]
        [ApiMember(Name = "GroupingValue2", ParameterType = "query", Description = "Second value for grouping")]
        public string GroupingValue2 { get; set; }

        /// <summary>
        /// Third and last level. A deeper grouping would need a fourth field/value pair here and in
        /// ListManagerDataGetRequest alike.
        /// </summary>
        [DataMember(Name = "GroupingField3")]
        [ApiMember(Name = "GroupingField3", ParameterType = "query", Description = "Third field name for grouping")]
        public string GroupingField3 { get; set; }

        /// <summary>
        /// Value belonging to GroupingField3, closing the three pairs.
        /// </summary>
        [DataMember(Name = "GroupingValue3")]
        [ApiMember(Name = "GroupingValue3", ParameterType = "query", Description = "Third value for grouping")]
        public string GroupingValue3 { get; set; }
    }

    /// <summary>
    /// Request for ListManager.
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequest(EntityCode.ListManager)]
    [Api("ListManager service")]
    [Route("/ui/projects/{ProjectId}/listmanager/{Id}", "GET", Summary = @"Returns information on a single ListManager")]
    public class ListManagerDataGetByIdRequest : IRequestById<int>, IReturn<ListManagerResponseSingle>, IRelatedTo<ListManagerEntity>
    {
        /// <summary>
        /// Id of the project
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true, Description = "Id of the project")]
        public int ProjectId { get; set; }

        /// <summary>
        /// Id of the list manager
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true, Description = "The ID of the list manager to get")]
        public int Id { get; set; }
    }

    /// <summary>
    /// Request for List of current ListManager
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequest(EntityCode.ListManager)]
    [Api("ListManager service")]
    [Route("/ui/projects/{ProjectId}/listmanager", "GET", Summary = @"Returns the list of ListManagers")]
    public class ListManagerDataGetRequest : IProjectSpecificDto, IRequestAll, IRequestDto, IGroupingDto, IReturn<ResponseListManagerCollection>,
        IFilterDto, IFilterIdDto, ISearchDto, ISortingDto, IOutputFormatDto, IRelatedTo<ListManagerEntity>
    {
        /// <summary>
        /// Id of the project
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true, Description = "Id of the project")]
        public int ProjectId { get; set; }

        /// <summary>
        /// Number of entries to skip
        /// </summary>
        [DataMember(Name = "Offset")]
        [ApiMember(Name = "Offset", ParameterType = "query", Description = "The number of entries to skip before return")]
        public int? Offset { get; set; }

        /// <summary>
        /// Maximum number of entries
        /// </summary>
        [DataMember(Name = "Limit")]
        [ApiMember(Name = "Limit", ParameterType = "query", Description = "The maximum number of entries to return")]
        public int? Limit { get; set; }

        /// <summary>
        /// Save settings
        /// </summary>
        [DataMember(Name = "SaveSettings")]
        [ApiMember(Name = "SaveSettings", ParameterType = "query")]
        public bool SaveSettings { get; set; }

        /// <summary>
        /// Filters description
        /// </summary>
        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", ParameterType = "query", Description = "Filters description")]
        public string Filter { get; set; }

        /// <summary>
        /// Filter id
        /// </summary>
        [DataMember(Name = "FilterId")]
        [ApiMember(Name = "FilterId", ParameterType = "query", Description = "Filter id")]
        public int? FilterId { get; set; }

        /// <summary>
        /// Where to search
        /// </summary>
        [DataMember(Name = "SearchWhere")]
        [ApiMember(Name = "SearchWhere", ParameterType = "query", Description = "Where to search")]
        public string SearchWhere { get; set; }

        /// <summary>
        /// What to search
        /// </summary>
        [DataMember(Name = "SearchWhat")]
        [ApiMember(Name = "SearchWhat", ParameterType = "query", Description = "What to search")]
        public string SearchWhat { get; set; }

        /// <summary>
        /// Output format
        /// </summary>
        [DataMember(Name = "OutputFormat")]
        [ApiMember(Name = "OutputFormat", ParameterType = "query", Description = "Specified in that file information must be saved")]
        public string OutputFormat { get; set; }

        /// <summary>
        /// Fields to sort by
        /// </summary>
        [DataMember(Name = "Sorting")]
        [ApiMember(Name = "Sorting", ParameterType = "query", Description = "Fields to sort by. Comma-separated")]
        public List<string> Sorting { get; set; }

        /// <summary>
        /// Show inactive
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", ParameterType = "query", Description = "Show inactive")]
        public bool? ShowInactive { get; set; }

        /// <summary>
        /// Same first-level grouping field as on ListManagerDataDragALL. On this GET route it is
        /// documented as a query parameter.
        /// </summary>
        [DataMember(Name = "GroupingField1")]
        [ApiMember(Name = "GroupingField1", ParameterType = "query", Description = "First field name for grouping")]
        public string GroupingField1 { get; set; }

        /// <summary>
        /// First-level value, paired with GroupingField1 and null when the query string omits it.
        /// </summary>
        [DataMember(Name = "GroupingValue1")]
        [ApiMember(Name = "GroupingValue1", ParameterType = "query", Description = "First value for grouping")]
        public string GroupingValue1 { get; set; }

        /// <summary>
        /// Second-level field name. It mirrors GroupingField2 on the getall request so both routes
        /// accept the same grouping.
        /// </summary>
        [DataMember(Name = "GroupingField2")]
        [ApiMember(Name = "GroupingField2", ParameterType = "query", Description = "Second field name for grouping")]
        public string GroupingField2 { get; set; }

        /// <summary>
        /// Second-level value, paired with GroupingField2.
        /// </summary>
        [DataMember(Name = "GroupingValue2")]
        [ApiMember(Name = "GroupingValue2", ParameterType = "query", Description = "Second value for grouping")]
        public string GroupingValue2 { get; set; }

        /// <summary>
        /// Third-level field name, the deepest level this request can express.
        /// </summary>
        [DataMember(Name = "GroupingField3")]
        [ApiMember(Name = "GroupingField3", ParameterType = "query", Description = "Third field name for grouping")]
        public string GroupingField3 { get; set; }

        /// <summary>
        /// Third-level value, paired with GroupingField3. Any change to the grouping pairs here
        /// must be repeated on ListManagerDataDragALL to keep the two routes in step.
        /// </summary>
        [DataMember(Name = "GroupingValue3")]
        [ApiMember(Name = "GroupingValue3", ParameterType = "query", Description = "Third value for grouping")]
        public string GroupingValue3 { get; set; }
    }
}
