/*
 * Carries the parameters for /ui/projects/{ProjectId}/functionalspecs/groupingvalues, a GET
 * request marked with EntityCode.Requirement that a typed client receives as a
 * ResponseGroupingValuesCollection. Only ProjectId comes from the path; every other property is a
 * query-string parameter and keeps its default, null, when the caller leaves it out. Three name
 * and value pairs describe up to three grouping levels. Release, filter, folder, search and
 * inactive parameters travel alongside them. Its route carries no Summary or Notes text, unlike
 * the test, test configuration, test run and test set routes.
 */
using System;
using ralbeRio.Service.Entity.Common.Attributes;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.Field.GroupBy.Requirement
{
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/functionalspecs/groupingvalues", "GET")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class RequirementGroupingValuesGetRequest : IRequestDto, IShowInactiveDto, IProjectSpecificDto, IReturn<ResponseGroupingValuesCollection>, IReleaseDto, IReleaseIdDto, IFilterIdDto, IFolderIdDto, ISearchDto
    {
        /// <summary>
        /// An int, not nullable, and declared required both for the data contract and in the API
        /// metadata.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// FieldName1 through FieldValue3 are three independent strings pairs; the class itself
        /// does not check that a name comes with its value, so
        /// ?FieldName1=A&amp;FieldValue1=x&amp;FieldName2=B binds the first pair fully and leaves
        /// FieldValue2 and both third-level members null.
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
        /// Nullable, so an omitted ShowInactive stays null and can be told apart from an explicit
        /// false.
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", Description = "Show inactive", ParameterType = "query")]
        public bool? ShowInactive { get; set; }

        /// <summary>
        /// ReleaseId and ReleaseType are set independently; nothing here requires one when the
        /// other is sent.
        /// </summary>
        [DataMember(Name = "ReleaseId")]
        [ApiMember(Name = "ReleaseId", Description = "Id of the release the requirement belongs to", ParameterType = "query")]
        public int? ReleaseId { get; set; }

        [DataMember(Name = "ReleaseType")]
        [ApiMember(Name = "ReleaseType", Description = "Type of the release the requirement belongs to", ParameterType = "query")]
        public string ReleaseType { get; set; }

        [DataMember(Name = "FilterId")]
        [ApiMember(Name = "FilterId", Description = "Filter id", ParameterType = "query")]
        public int? FilterId { get; set; }

        /// <summary>
        /// Nullable, so a request without a folder carries null rather than 0.
        /// </summary>
        [DataMember(Name = "FolderId")]
        [ApiMember(Name = "FolderId", Description = "The ID of the folder containing the requirement", ParameterType = "query")]
        public int? FolderId { get; set; }

        /// <summary>
        /// SearchWhere and SearchWhat are separate free strings, and the class does not require
        /// them to be sent together.
        /// </summary>
        [DataMember(Name = "SearchWhere")]
        [ApiMember(Name = "SearchWhere", Description = "Where to search", ParameterType = "query")]
        public string SearchWhere { get; set; }

        [DataMember(Name = "SearchWhat")]
        [ApiMember(Name = "SearchWhat", Description = "What to search", ParameterType = "query")]
        public string SearchWhat { get; set; }
    }
}
