/*
 * Request DTO for GET /ui/projects/{ProjectId}/lists/{ListManagerId}/groupingvalues, returning a
 * ResponseGroupingValuesCollection. Apart from the two path ids, every member is an optional query
 * parameter. The parameters are three numbered grouping name/value pairs, an inactive switch,
 * release, filter and folder ids, and a search pair. The class declares one interface per concern
 * (show-inactive, release, release id, filter id, folder id, search), so code written against any
 * of those interfaces can consume this request without knowing its concrete type.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Field.GroupBy.List
{
  [DataContract]
  [Api]
  [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/groupingvalues", "GET", Summary = "Returns values for grouping", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Lists.")]
  [EntityCodeSpecificRequest(EntityCode.ListManager)]
  public class ListGroupingValuesGetRequest : IRequestDto, IProjectSpecificDto, IShowInactiveDto, IListManagerIdDto, IReturn<ResponseGroupingValuesCollection>, IReleaseDto, IReleaseIdDto, IFilterIdDto, IFolderIdDto, ISearchDto
  {
    [DataMember(Name = "ProjectId", IsRequired = true)]
    [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
    public int ProjectId { get; set; }

    [DataMember(Name = "ListManagerId", IsRequired = true)]
    [ApiMember(Name = "ListManagerId", Description = "ListManager Id the current list belongs to", ParameterType = "path", IsRequired = true)]
    public int ListManagerId { get; set; }

    /// <summary>
    /// The numbered pairs are independent strings. Any of them may be null, and nothing here
    /// requires FieldValue1 to accompany FieldName1, or pair 2 to be present before pair 3.
    /// </summary>
    [DataMember(Name = "FieldName1")]
    [ApiMember(Name = "FieldName1", Description = "The name of the first field for grouping", ParameterType = "query")]
    public string FieldName1 { get; set; }

    [DataMember(Name = "FieldValue1")]
    [ApiMember(Name = "FieldValue1", Description = "The value of the first field for grouping", ParameterType = "query")]
    public string FieldValue1 { get; set; }

    [DataMember(Name = "FieldName2")]
    [ApiMember(Name = "FieldName2", Description = "The name of the second field for grouping", ParameterType = "query")]
    public string FieldName2 { get; set; }

    [DataMember(Name = "FieldValue2")]
    [ApiMember(Name = "FieldValue2", Description = "The value of the second field for grouping", ParameterType = "query")]
    public string FieldValue2 { get; set; }

    [DataMember(Name = "FieldName3")]
    [ApiMember(Name = "FieldName3", Description = "The name of the third field for grouping", ParameterType = "query")]
    public string FieldName3 { get; set; }

    [DataMember(Name = "FieldValue3")]
    [ApiMember(Name = "FieldValue3", Description = "The value of the third field for grouping", ParameterType = "query")]
    public string FieldValue3 { get; set; }

    /// <summary>
    /// Nullable, unlike the grid field flags, so an omitted ShowInactive stays null and can be told
    /// apart from an explicit false.
    /// </summary>
    [DataMember(Name = "ShowInactive")]
    [ApiMember(Name = "ShowInactive", Description = "Show inactive", ParameterType = "query")]
    public bool? ShowInactive { get; set; }


    /// <summary>
    /// ReleaseId is a nullable int and stays null when not sent, so 0 is never substituted for "no
    /// release". ReleaseType travels alongside it as a separate string.
    /// </summary>
    [DataMember(Name = "ReleaseId")]
    [ApiMember(Name = "ReleaseId", Description = "Id of the release the List belongs to", ParameterType = "query")]
    public int? ReleaseId { get; set; }

    [DataMember(Name = "ReleaseType")]
    [ApiMember(Name = "ReleaseType", Description = "Type of the release the List belongs to", ParameterType = "query")]
    public string ReleaseType { get; set; }

    /// <summary>
    /// FilterId and FolderId are both nullable ints, so leaving either off the query string yields
    /// null rather than 0.
    /// </summary>
    [DataMember(Name = "FilterId")]
    [ApiMember(Name = "FilterId", Description = "Filter id", ParameterType = "query")]
    public int? FilterId { get; set; }

    [DataMember(Name = "FolderId")]
    [ApiMember(Name = "FolderId", Description = "The ID of the folder containing the List", ParameterType = "query")]
    public int? FolderId { get; set; }

    /// <summary>
    /// SearchWhere and SearchWhat are independent strings, and either may arrive null on its own.
    /// </summary>
    [DataMember(Name = "SearchWhere")]
    [ApiMember(Name = "SearchWhere", Description = "Where to search", ParameterType = "query")]
    public string SearchWhere { get; set; }

    [DataMember(Name = "SearchWhat")]
    [ApiMember(Name = "SearchWhat", Description = "What to search", ParameterType = "query")]
    public string SearchWhat { get; set; }
  }
}
