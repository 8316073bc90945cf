/*
 * Carries the parameters for /ui/projects/{ProjectId}/testconfigurations/groupingvalues, a GET
 * request marked with EntityCode.TestConfiguration that a typed client receives as a
 * ResponseGroupingValuesCollection. ProjectId comes from the path and every other member from the
 * query string, staying null when omitted. It has no ReleaseId or ReleaseType and does not
 * implement IReleaseDto or IReleaseIdDto, unlike the requirement, test and test set requests. The
 * route's Notes ask for an existing project and Read privilege for TestConfigurations.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.Field.GroupBy.TestConfiguration
{
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testconfigurations/groupingvalues", "GET", Summary = "Returns values for grouping", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for TestConfigurations.")]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
    public class TestConfigurationGroupingValuesGetRequest : IRequestDto, IShowInactiveDto, IProjectSpecificDto, IReturn<ResponseGroupingValuesCollection>, IFilterIdDto, IFolderIdDto, ISearchDto
    {
        /// <summary>
        /// Non-nullable and marked required in both the data contract and the API metadata.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Up to three grouping levels are given as FieldNameN and FieldValueN strings; none is
        /// checked against its partner here, so a name sent without its value leaves that value
        /// null.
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
        /// Nullable, which keeps an unsent ShowInactive distinct from false.
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", Description = "Show inactive", ParameterType = "query")]
        public bool? ShowInactive { get; set; }

        /// <summary>
        /// Optional filter id; absent means null.
        /// </summary>
        [DataMember(Name = "FilterId")]
        [ApiMember(Name = "FilterId", Description = "Filter id", ParameterType = "query")]
        public int? FilterId { get; set; }

        /// <summary>
        /// Optional folder id, null when the query omits it.
        /// </summary>
        [DataMember(Name = "FolderId")]
        [ApiMember(Name = "FolderId", Description = "The ID of the folder containing the test configuration", ParameterType = "query")]
        public int? FolderId { get; set; }

        /// <summary>
        /// SearchWhere and SearchWhat are two independent optional strings.
        /// </summary>
        [DataMember(Name = "SearchWhere")]
        [ApiMember(Name = "SearchWhere", Description = "Where to search", ParameterType = "query")]
        public string SearchWhere { get; set; }

        [DataMember(Name = "SearchWhat")]
        [ApiMember(Name = "SearchWhat", Description = "What to search", ParameterType = "query")]
        public string SearchWhat { get; set; }
    }
}
