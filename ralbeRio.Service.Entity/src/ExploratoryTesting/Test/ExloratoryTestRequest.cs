/*
 * Request and response contracts for listing one project's exploratory tests through a
 * ServiceStack GET route. A list request takes ProjectId from the URL path and its paging, filter,
 * search, sort and output-format options from the query string. The service behind the route
 * answers with an ExploratoryTestCollectionResponse, which pairs metadata with a list of
 * ExploratoryTestResponseSingle entries. None of these classes holds logic, so every value arrives
 * as the client sent it, and any query option left out keeps its type's default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.ExploratoryTesting.Test
{
    /// <summary>
    /// Carries the same attributes, interfaces and members as ExploratoryTestGetAllRequest,
    /// including the same route template and GET verb, so both types describe the same list call.
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequestAttribute(EntityCode.ExploratoryTest)]
    [Api(Description = "ExploratoryTest service")]
    [Route("/ui/projects/{ProjectId}/exploratorytests", "GET", Summary = "Get list of tests", Notes = "*test service notes*")]
    public class ExploratoryTestDragAl : IFilterDto, ISearchDto, ISortingDto, IProjectSpecificDto, IRequestAll, IReturn<ExploratoryTestCollectionResponse>, IOutputFormatDto, IRelatedTo<ExploratoryTest>
    {
        /// <summary>
        /// Bound from the {ProjectId} segment of the route template, so it is the only member here
        /// that comes from the path rather than the query string.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Nullable, so a request without an Offset in the query string leaves it null instead of
        /// 0.
        /// </summary>
        [DataMember(Name = "Offset")]
        [ApiMember(Name = "Offset", ParameterType = "query")]
        public int? Offset { get; set; }

        /// <summary>
        /// Same as Offset: null when the query string has no Limit.
        /// </summary>
        [DataMember(Name = "Limit")]
        [ApiMember(Name = "Limit", ParameterType = "query")]
        public int? Limit { get; set; }

        /// <summary>
        /// Plain bool, so leaving it out of the query string gives false.
        /// </summary>
        [DataMember(Name = "SaveSettings")]
        [ApiMember(Name = "SaveSettings", ParameterType = "query")]
        public bool SaveSettings { get; set; }

        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", Description = "Filter", ParameterType = "query")]
        public string Filter { get; set; }

        /// <summary>
        /// SearchWhere and SearchWhat are separate strings, and nothing in this class requires both
        /// to be sent together, so either one may be null.
        /// </summary>
        [DataMember(Name = "SearchWhere")]
        [ApiMember(Name = "SearchWhere", Description = "Where to search", ParameterType = "query")]
        public string SearchWhere { get; set; }

        [DataMember(Name = "SearchWhat")]
        [ApiMember(Name = "SearchWhat", Description = "What to search", ParameterType = "query")]
        public string SearchWhat { get; set; }

        /// <summary>
        /// Null when the query string carries no sort fields.
        /// </summary>
        [DataMember(Name = "Sorting")]
        [ApiMember(Name = "Sorting", Description = "Fields to sort by. Comma-separated", ParameterType = "query")]
        public List<string> Sorting { get; set; }

        /// <summary>
        /// A free-form string, and this class enforces no list of allowed values.
        /// </summary>
        [DataMember(Name = "OutputFormat")]
        [ApiMember(Name = "OutputFormat", Description = "Specified in that file information must be saved", ParameterType = "query")]
        public string OutputFormat { get; set; }

    }

    /// <summary>
    /// Query contract for a project's test list; its IReturn type tells ServiceStack clients to
    /// expect an ExploratoryTestCollectionResponse.
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequestAttribute(EntityCode.ExploratoryTest)]
    [Api(Description = "ExploratoryTest service")]
    [Route("/ui/projects/{ProjectId}/exploratorytests", "GET", Summary = "Get list of tests", Notes = "*test service notes*")]
    public class ExploratoryTestGetAllRequest : IFilterDto, ISearchDto, ISortingDto, IProjectSpecificDto, IRequestAll, IReturn<ExploratoryTestCollectionResponse>, IOutputFormatDto, IRelatedTo<ExploratoryTest>
    {
        /// <summary>
        /// Taken from the path segment in the route; as a plain int it reads 0 if nothing binds it.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Offset")]
        [ApiMember(Name = "Offset", ParameterType = "query")]
        public int? Offset { get; set; }

        [DataMember(Name = "Limit")]
        [ApiMember(Name = "Limit", ParameterType = "query")]
        public int? Limit { get; set; }

        /// <summary>
        /// Plain bool, so it is false unless the query string sets it.
        /// </summary>
        [DataMember(Name = "SaveSettings")]
        [ApiMember(Name = "SaveSettings", ParameterType = "query")]
        public bool SaveSettings { get; set; }

        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", Description = "Filter", ParameterType = "query")]
        public string Filter { get; set; }

        [DataMember(Name = "SearchWhere")]
        [ApiMember(Name = "SearchWhere", Description = "Where to search", ParameterType = "query")]
        public string SearchWhere { get; set; }

        [DataMember(Name = "SearchWhat")]
        [ApiMember(Name = "SearchWhat", Description = "What to search", ParameterType = "query")]
        public string SearchWhat { get; set; }

        [DataMember(Name = "Sorting")]
        [ApiMember(Name = "Sorting", Description = "Fields to sort by. Comma-separated", ParameterType = "query")]
        public List<string> Sorting { get; set; }

        [DataMember(Name = "OutputFormat")]
        [ApiMember(Name = "OutputFormat", Description = "Specified in that file information must be saved", ParameterType = "query")]
        public string OutputFormat { get; set; }

    }


    //RESPONSE
    [DataContract]
    [Api]
    public class ExploratoryTestResponseSingle : IResponseDto, IEntityIdSpecificDto<int>, IRelatedTo<ExploratoryTest>
    {
        /// <summary>
        /// The test's own id, and the value this response supplies for
        /// IEntityIdSpecificDto&lt;int&gt;.
        /// </summary>
        [DataMember(Name = "Id")]
        public int Id { get; set; }

        [DataMember(Name = "ProjectId")]
        public int ProjectId { get; set; }

        [DataMember(Name = "Title")]
        public string Title { get; set; }

        [DataMember(Name = "StatusCode")]
        public string StatusCode { get; set; }

        [DataMember(Name = "DateStarted")]
        public DateTime DateStarted { get; set; }

        /// <summary>
        /// Nullable, unlike DateStarted, which as a plain DateTime always holds a value and shows
        /// DateTime.MinValue if never assigned.
        /// </summary>
        [DataMember(Name = "DateFinished")]
        public DateTime? DateFinished { get; set; }

        /// <summary>
        /// RunTime and RunTimeFormated are set independently, so nothing in this class keeps the
        /// number and the string in step.
        /// </summary>
        [DataMember(Name = "RunTime")]
        public int? RunTime { get; set; }

        [DataMember(Name = "RunTimeFormated")]
        public string RunTimeFormated { get; set; }

        /// <summary>
        /// Nullable, like ReleaseId, TestConfigId and UserId below, so an absent reference is
        /// carried as null rather than 0.
        /// </summary>
        [DataMember(Name = "SourceTestId")]
        public int? SourceTestId { get; set; }

        [DataMember(Name = "ReleaseId")]
        public int? ReleaseId { get; set; }

        [DataMember(Name = "ReleaseName")]
        public string ReleaseName { get; set; }

        [DataMember(Name = "TestConfigId")]
        public int? TestConfigId { get; set; }

        [DataMember(Name = "ConfigurationName")]
        public string ConfigurationName { get; set; }

        [DataMember(Name = "UserId")]
        public int? UserId { get; set; }

        [DataMember(Name = "UserName")]
        public string UserName { get; set; }

        /// <summary>
        /// Nullable timestamp kept apart from the IsRun flag; the class does not tie the two values
        /// together.
        /// </summary>
        [DataMember(Name = "RunningSince")]
        public DateTime? RunningSince { get; set; }

        [DataMember(Name = "IsRun")]
        public bool IsRun { get; set; }

        [DataMember(Name = "NotifySocketURL")]
        public string NotifySocketURL { get; set; }

        [DataMember(Name = "UseRte")]
        public bool UseRte { get; set; }

        [DataMember(Name = "CanCreateDefects")]
        public bool CanCreateDefects { get; set; }

    }

    /// <summary>
    /// Wrapper returned by the list request: Results holds the tests and Metadata carries data
    /// about the collection as a whole.
    /// </summary>
    [DataContract]
    [Api]
    public class ExploratoryTestCollectionResponse : IResponseDto
    {
        [DataMember(Name = "Metadata")]
        public CollectionResponseMetadata Metadata { get; set; }

        /// <summary>
        /// Elements use ExploratoryTestResponseSingle, the same shape as a single-test reply.
        /// </summary>
        [DataMember(Name = "Results")]
        [Description("An array of tests")]
        public List<ExploratoryTestResponseSingle> Results { get; set; }

    }
}
