/*
 * Carries the parameters for /ui/projects/{ProjectId}/testsets/groupingvalues, a GET request
 * marked with EntityCode.TestSet that a typed client receives as a
 * ResponseGroupingValuesCollection. ProjectId is the only path value; the grouping pairs, inactive
 * flag, release, filter, folder and search members are query parameters and remain null when left
 * out. It carries the same release members and interfaces as the requirement and test requests,
 * which the test configuration and test run requests lack. The route's Notes ask for an existing
 * project and Read privilege for TestSets.
 */
using System;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.Field.GroupBy.TestSet
{
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testsets/groupingvalues", "GET", Summary = "Returns values for grouping", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for TestSets.")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetGroupingValuesGetRequest : IRequestDto, IShowInactiveDto, IProjectSpecificDto, IReturn<ResponseGroupingValuesCollection>, IReleaseDto, IReleaseIdDto, IFilterIdDto, IFolderIdDto, ISearchDto
    {
        /// <summary>
        /// Required, non-nullable, and read from the path, e.g. 4 for
        /// /ui/projects/4/testsets/groupingvalues.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The FieldName and FieldValue members form three optional string pairs, one per grouping
        /// level, and nothing in this class requires a name to come with its value or a later level
        /// to follow an earlier one.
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
        /// Nullable, so omitting it gives null rather than false.
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", Description = "Show inactive", ParameterType = "query")]
        public bool? ShowInactive { get; set; }

        /// <summary>
        /// ReleaseId and ReleaseType are optional and independent; either can be sent without the
        /// other.
        /// </summary>
        [DataMember(Name = "ReleaseId")]
        [ApiMember(Name = "ReleaseId", Description = "Id of the release the test set belongs to", ParameterType = "query")]
        public int? ReleaseId { get; set; }

        [DataMember(Name = "ReleaseType")]
        [ApiMember(Name = "ReleaseType", Description = "Type of the release the test set belongs to", ParameterType = "query")]
        public string ReleaseType { get; set; }

        /// <summary>
        /// Optional filter id, null when absent.
        /// </summary>
        [DataMember(Name = "FilterId")]
        [ApiMember(Name = "FilterId", Description = "Filter id", ParameterType = "query")]
        public int? FilterId { get; set; }

        /// <summary>
        /// Optional folder id, null rather than 0 when absent.
        /// </summary>
        [DataMember(Name = "FolderId")]
        [ApiMember(Name = "FolderId", Description = "The ID of the folder containing the test set", ParameterType = "query")]
        public int? FolderId { get; set; }

        /// <summary>
        /// SearchWhere and SearchWhat are two separate optional strings; this class does not check
        /// that both are given.
        /// </summary>
        [DataMember(Name = "SearchWhere")]
        [ApiMember(Name = "SearchWhere", Description = "Where to search", ParameterType = "query")]
        public string SearchWhere { get; set; }

        [DataMember(Name = "SearchWhat")]
        [ApiMember(Name = "SearchWhat", Description = "What to search", ParameterType = "query")]
        public string SearchWhat { get; set; }
    }
}
