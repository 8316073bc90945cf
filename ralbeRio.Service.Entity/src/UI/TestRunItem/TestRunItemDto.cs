/*
 * Defines the wire contracts for reading the items of one test run: a request for every item, a
 * request for one item by id, and the single and collection response shapes. Both requests take
 * ProjectId and TestRunId from the URL path, and the by-id request adds the item Id. The
 * collection wraps a list of the single response together with CollectionResponseMetadata. The
 * single response carries the item's ids alongside display values such as test, release,
 * configuration, folder, user and host names.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ZALNETIA.Common.Domain;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.TestRunItem
{
    /// <summary>
    /// The route has no query parameters, so the list is scoped only by project and test run.
    /// ITestRunIdDto exposes TestRunId through a shared interface, and IRelatedTo names the domain
    /// TestRunItem type.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testruns/{TestRunId}/items", "GET")]
    public class TestRunItemGetAllRequest : IProjectSpecificDto, IReturn<TestRunItemResponseCollection>, IRelatedTo<ZALNETIA.Common.Domain.TestRunItem>, ITestRunIdDto, IRequestDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", Description = "Id of the project the test run belongs to", IsRequired = true)]
        public int ProjectId { get; set; }
        [DataMember(Name = "TestRunId", IsRequired = true)]
        [ApiMember(Name = "TestRunId", ParameterType = "path", IsRequired = true)]
        public int TestRunId { get; set; }
    }
    /// <summary>
    /// Uses the same path as the list route plus {Id}, and each of the three path segments binds
    /// into the property of the same name.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testruns/{TestRunId}/items/{Id}", "GET")]
    public class TestRunItemGetByIdRequest : IProjectSpecificDto, IRequestById<int>, IReturn<TestRunItemResponseSingle>, IRelatedTo<ZALNETIA.Common.Domain.TestRunItem>, ITestRunIdDto, IEntityIdSpecificDto<int>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", Description = "Id of the project the test run belongs to", IsRequired = true)]
        public int ProjectId { get; set; }
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
        [DataMember(Name = "TestRunId", IsRequired = true)]
        [ApiMember(Name = "TestRunId", ParameterType = "path", IsRequired = true)]
        public int TestRunId { get; set; }
    }

    [Api]
    [DataContract]
    public class TestRunItemResponseCollection : IResponseDto
    {
        /// <summary>
        /// Metadata and Results are both marked IsRequired. Under DataContractSerializer, a payload
        /// missing either one fails to deserialize, so a run with no items needs an empty list
        /// rather than an omitted one.
        /// </summary>
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        [DataMember(Name = "Results", IsRequired = true)]
        public List<TestRunItemResponseSingle> Results { get; set; }
    }

    /// <summary>
    /// Unlike in the requests, ProjectId is nullable here. Id, TestRunId and Seq are plain ints, so
    /// they always serialize and show 0 when unset.
    /// </summary>
    [Api]
    [DataContract]
    public class TestRunItemResponseSingle : IResponseDto, IEntityIdSpecificDto<int>, IRelatedTo<ZALNETIA.Common.Domain.TestRunItem>
    {
        [DataMember(Name = "Id")]
        public int Id { get; set; }
        [DataMember(Name = "TestSetId")]
        public int? TestSetId { get; set; }
        [DataMember(Name = "ProjectId")]
        public int? ProjectId { get; set; }
        [DataMember(Name = "TestRunId")]
        public int TestRunId { get; set; }
        [DataMember(Name = "TestId")]
        public int? TestId { get; set; }
        [DataMember(Name = "TestName")]
        public string TestName { get; set; }
        [DataMember(Name = "Version")]
        public int? Version { get; set; }
        [DataMember(Name = "Seq")]
        public int Seq { get; set; }
        [DataMember(Name = "StatusCode")]
        public string StatusCode { get; set; }
        /// <summary>
        /// Nullable dates let a missing start or finish time serialize as null instead of
        /// DateTime.MinValue.
        /// </summary>
        [DataMember(Name = "DateStarted")]
        public DateTime? DateStarted { get; set; }
        [DataMember(Name = "DateFinished")]
        public DateTime? DateFinished { get; set; }
        /// <summary>
        /// RunTime holds the raw number and RunTimeFormated holds its text form. Because they are
        /// separate members, whatever fills the response must keep the two consistent.
        /// </summary>
        [DataMember(Name = "RunTime")]
        public int? RunTime { get; set; }
        [DataMember(Name = "RunTimeFormated")]
        public string RunTimeFormated { get; set; }
        [DataMember(Name = "IsStoppedOnFail")]
        public bool IsStoppedOnFail { get; set; }
        [DataMember(Name = "LastRunByName")]
        public string LastRunByName { get; set; }
        [DataMember(Name = "ReleaseId")]
        public int? ReleaseId { get; set; }
        [DataMember(Name = "ReleaseName")]
        public string ReleaseName { get; set; }
        [DataMember(Name = "TestConfigId")]
        public int? TestConfigId { get; set; }
        [DataMember(Name = "ConfigurationName")]
        public string ConfigurationName { get; set; }
        [DataMember(Name = "TestSetName")]
        public string TestSetName { get; set; }
        /// <summary>
        /// AvgRunTime is non-nullable, unlike RunTime, so an unset average serializes as 0 rather
        /// than null.
        /// </summary>
        [DataMember(Name = "AvgRunTime")]
        public int AvgRunTime { get; set; }
        [DataMember(Name = "AvgRunTimeFormated")]
        public string AvgRunTimeFormated { get; set; }
        [DataMember(Name = "FolderName")]
        public string FolderName { get; set; }
        [DataMember(Name = "TestDescription")]
        public string TestDescription { get; set; }
        [DataMember(Name = "TestPriority")]
        public string TestPriority { get; set; }
        [DataMember(Name = "LastRunDate")]
        public DateTime? LastRunDate { get; set; }
        [DataMember(Name = "IterationCnt")]
        public int? IterationCnt { get; set; }
        /// <summary>
        /// IsTokenized is typed as a string, not a bool, so clients must compare its text value
        /// rather than test it as a flag.
        /// </summary>
        [DataMember(Name = "IsTokenized")]
        public string IsTokenized { get; set; }
        [DataMember(Name = "TestRunStarted")]
        public DateTime? TestRunStarted { get; set; }
        [DataMember(Name = "RunByUserId")]
        public int? RunByUserId { get; set; }
        [DataMember(Name = "RunByUserName")]
        public string RunByUserName { get; set; }
        [DataMember(Name = "LastRunStatus")]
        public string LastRunStatus { get; set; }
        [DataMember(Name = "StatusUpdatedBy")]
        public int? StatusUpdatedBy { get; set; }
        [DataMember(Name = "StatusUpdatedByUserName")]
        public string StatusUpdatedByUserName { get; set; }
        [DataMember(Name = "RunByHostId")]
        public int? RunByHostId { get; set; }
        [DataMember(Name = "TestHost")]
        public string TestHost { get; set; }
        /// <summary>
        /// Automated is likewise carried as a string rather than a bool.
        /// </summary>
        [DataMember(Name = "Automated")]
        public string Automated { get; set; }
        [DataMember(Name = "FileReport")]
        public string FileReport { get; set; }
        [DataMember(Name = "FileLog")]
        public string FileLog { get; set; }
        [DataMember(Name = "SeqToken")]
        public int? SeqToken { get; set; }
        /// <summary>
        /// These three flags are plain bools, so each one reads as false unless the server sets it.
        /// </summary>
        [DataMember(Name = "AllowRestartRun")]
        public bool AllowRestartRun { get; set; }
        [DataMember(Name = "AllowViewRun")]
        public bool AllowViewRun { get; set; }
        [DataMember(Name = "AllowContinueRun")]
        public bool AllowContinueRun { get; set; }
    }
}
