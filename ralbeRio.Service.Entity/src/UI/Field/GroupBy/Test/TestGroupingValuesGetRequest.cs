/*
 * Carries the parameters for /ui/projects/{ProjectId}/tests/groupingvalues, a GET request marked
 * with EntityCode.Test that a typed client receives as a ResponseGroupingValuesCollection.
 * ProjectId is taken from the path and the rest from the query string, where any omitted parameter
 * leaves its property null. The route's Notes state that the project must exist and that the user
 * needs the Read privilege for Tests. Its members mirror the requirement grouping-values request
 * one for one, differing only in route, entity code and descriptions.
 */
using System;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.Field.GroupBy.Test
{
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/tests/groupingvalues", "GET", Summary = "Returns values for grouping", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Tests.")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestGroupingValuesGetRequest : IRequestDto, IShowInactiveDto, IProjectSpecificDto, IReturn<ResponseGroupingValuesCollection>, IReleaseDto, IReleaseIdDto, IFilterIdDto, IFolderIdDto, ISearchDto
    {
        /// <summary>
        /// Required path value; for /ui/projects/12/tests/groupingvalues it binds as 12.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The three FieldName and FieldValue pairs are plain optional strings, so a caller can
        /// send only the first pair, e.g. ?FieldName1=A&amp;FieldValue1=x, leaving levels two and
        /// three null.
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
        /// A bool? rather than bool, so leaving it off the query gives null instead of false.
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", Description = "Show inactive", ParameterType = "query")]
        public bool? ShowInactive { get; set; }

        /// <summary>
        /// ReleaseId and ReleaseType are both optional and not tied together by any check in this
        /// class.
        /// </summary>
        [DataMember(Name = "ReleaseId")]
        [ApiMember(Name = "ReleaseId", Description = "Id of the release the test belongs to", ParameterType = "query")]
        public int? ReleaseId { get; set; }

        [DataMember(Name = "ReleaseType")]
        [ApiMember(Name = "ReleaseType", Description = "Type of the release the test belongs to", ParameterType = "query")]
        public string ReleaseType { get; set; }

        /// <summary>
        /// Nullable id; an absent FilterId is null, not 0.
        /// </summary>
        [DataMember(Name = "FilterId")]
        [ApiMember(Name = "FilterId", Description = "Filter id", ParameterType = "query")]
        public int? FilterId { get; set; }

        /// <summary>
        /// Nullable, so a request with no folder holds null.
        /// </summary>
        [DataMember(Name = "FolderId")]
        [ApiMember(Name = "FolderId", Description = "The ID of the folder containing the test", ParameterType = "query")]
        public int? FolderId { get; set; }

        /// <summary>
        /// SearchWhere and SearchWhat arrive as two separate strings with no shown rule that both
        /// be present.
        /// </summary>
        [DataMember(Name = "SearchWhere")]
        [ApiMember(Name = "SearchWhere", Description = "Where to search", ParameterType = "query")]
        public string SearchWhere { get; set; }

        [DataMember(Name = "SearchWhat")]
        [ApiMember(Name = "SearchWhat", Description = "What to search", ParameterType = "query")]
        public string SearchWhat { get; set; }
    }
}
