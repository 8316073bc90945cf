/*
 * Carries the parameters for /ui/projects/{ProjectId}/testruns/groupingvalues, a GET request
 * marked with EntityCode.TestRun that a typed client receives as a
 * ResponseGroupingValuesCollection. ProjectId is bound from the path while grouping, filter,
 * folder, search and inactive values come from the query string, each null when left out. Like the
 * test configuration request it has no release parameters and does not implement IReleaseDto or
 * IReleaseIdDto. Its Notes ask for an existing project and Read privilege for TestRun.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.Field.GroupBy.TestRun
{
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testruns/groupingvalues", "GET", Summary = "Returns values for grouping", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for TestRun.")]
    [EntityCodeSpecificRequest(EntityCode.TestRun)]
    public class TestRunGroupingValuesGetRequest : IRequestDto, IShowInactiveDto, IProjectSpecificDto, IReturn<ResponseGroupingValuesCollection>, IFilterIdDto, IFolderIdDto, ISearchDto
    {
        /// <summary>
        /// Required int taken from the route path.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Three optional name and value string pairs define grouping levels; sending
        /// ?FieldName1=A&amp;FieldValue1=x binds only the first level and leaves the other four
        /// members null.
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
        /// bool? so that an absent parameter is null instead of false.
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", Description = "Show inactive", ParameterType = "query")]
        public bool? ShowInactive { get; set; }

        /// <summary>
        /// Optional, null when not supplied.
        /// </summary>
        [DataMember(Name = "FilterId")]
        [ApiMember(Name = "FilterId", Description = "Filter id", ParameterType = "query")]
        public int? FilterId { get; set; }

        /// <summary>
        /// Optional folder id; a missing parameter leaves null rather than 0.
        /// </summary>
        [DataMember(Name = "FolderId")]
        [ApiMember(Name = "FolderId", Description = "The ID of the folder containing the test run", ParameterType = "query")]
        public int? FolderId { get; set; }

        /// <summary>
        /// SearchWhere and SearchWhat are separate optional strings with no check here that both
        /// arrive.
        /// </summary>
        [DataMember(Name = "SearchWhere")]
        [ApiMember(Name = "SearchWhere", Description = "Where to search", ParameterType = "query")]
        public string SearchWhere { get; set; }

        [DataMember(Name = "SearchWhat")]
        [ApiMember(Name = "SearchWhat", Description = "What to search", ParameterType = "query")]
        public string SearchWhat { get; set; }
    }
}
