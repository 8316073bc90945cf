/*
 * Declares the test run contracts served under /projects/{ProjectId}/run/{TestRunId}: a GET of the
 * run, a check for changes, validation of custom fields, a restart and a save. Each request type
 * carries EntityCodeSpecificRequestAttribute with EntityCode.TestRun and takes both IDs from the
 * URL path; restart and save also take body values. The response types are plain data holders.
 * TestRunResponse describes one run, TestRunCollectionResponse wraps a list of them with metadata,
 * and restart returns only an Id.
 */
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.TestRunner.TestRunItem;
using ralbeRio.Service.Entity.UI.Field.Edit;
using ServiceStack.ServiceHost;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.TestRunner.TestRun
{
    /// <summary>
    /// GET probe whose whole answer is the single IsChanged flag of TestRunCheckChangesResponse.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/projects/{ProjectId}/run/{TestRunId}/checkchanges", "GET")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestRun)]
    public class TestRunCheckChangesRequest : IRequestDto, IProjectSpecificDto, IReturn<TestRunCheckChangesResponse>
    {
        [DataMember(Name = "TestRunId", IsRequired = true)]
        [ApiMember(Name = "TestRunId", Description = "The ID of the test run to get", IsRequired = true, ParameterType = "path")]
        public int TestRunId { get; set; }

        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the test run belongs", IsRequired = true, ParameterType = "path")]
        public int ProjectId { get; set; }
    }

    [DataContract]
    [Api]
    public class TestRunCheckChangesResponse : IResponseDto
    {
        /// <summary>
        /// Defaults to false when unset, so a response the handler never fills reads as unchanged.
        /// </summary>
        [DataMember(Name = "IsChanged")]
        [Description("IsChanged")]
        public bool IsChanged { get; set; }
    }

    /// <summary>
    /// POST with no body members; it names the run only through the path and returns
    /// TestRunValidateCustomFieldsResponse, the same type the test run item validation request
    /// returns.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/projects/{ProjectId}/run/{TestRunId}/validate", "POST")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestRun)]
    public class TestRunValidateCustomFieldsRequest : IRequestDto, IProjectSpecificDto, IReturn<TestRunValidateCustomFieldsResponse>
    {
        [DataMember(Name = "TestRunId", IsRequired = true)]
        [ApiMember(Name = "TestRunId", Description = "The ID of the test run to get", IsRequired = true, ParameterType = "path")]
        public int TestRunId { get; set; }

        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the test run belongs", IsRequired = true, ParameterType = "path")]
        public int ProjectId { get; set; }            
    }

    /// <summary>
    /// Wrapper pairing CollectionResponseMetadata with a list of TestRunResponse; unlike the
    /// attachment collection, its members are not marked IsRequired.
    /// </summary>
    [DataContract]
    [Api]
    public class TestRunCollectionResponse : IResponseDto
    {
        [DataMember(Name = "Metadata")]
        public CollectionResponseMetadata Metadata { get; set; }

        [DataMember(Name = "Results")]
        [Description("An array of tests runs")]
        public List<TestRunResponse> Results { get; set; }
    }

    /// <summary>
    /// Restart request. Besides the two path IDs it takes two optional body values, and it returns
    /// TestRunRestartRunResponse, which carries a single Id.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/projects/{ProjectId}/run/{TestRunId}/restart", "POST")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestRun)]
    public class TestRunRestartRunRequest : IRequestDto, IProjectSpecificDto, IReturn<TestRunRestartRunResponse>
    {
        [DataMember(Name = "TestRunId", IsRequired = true)]
        [ApiMember(Name = "TestRunId", Description = "The ID of the test run to get", IsRequired = true, ParameterType = "path")]
        public int TestRunId { get; set; }

        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the test run belongs", IsRequired = true, ParameterType = "path")]
        public int ProjectId { get; set; }

        /// <summary>
        /// Nullable, so leaving it out gives null, which stays distinct from an explicit 0;
        /// TestRunResponse.ReleaseId, by contrast, is a plain int.
        /// </summary>
        [DataMember(Name = "ReleaseId", IsRequired = false)]
        public int? ReleaseId { get; set; }

        /// <summary>
        /// A plain bool, so leaving it out of the request means false.
        /// </summary>
        [DataMember(Name = "UpdateTestRun", IsRequired = false)]
        public bool UpdateTestRun { get; set; }
    }

    /// <summary>
    /// Implements IEntityIdSpecificDto&lt;int&gt; like TestRunResponse, so its Id is reachable
    /// through that interface.
    /// </summary>
    [DataContract]
    [Api]
    public class TestRunRestartRunResponse : IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IResponseDto
    {
        [DataMember(Name = "Id")]
        [Description("The unique identifier of the test run")]
        public int Id { get; set; }
    }

    /// <summary>
    /// Save request. It declares no IReturn&lt;T&gt;, so the contract gives typed clients no
    /// response type.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/projects/{ProjectId}/run/{TestRunId}/save", "POST")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestRun)]
    public class TestRunSaveRunPostRequest : IRequestDto, IProjectSpecificDto
    {
        [DataMember(Name = "TestRunId", IsRequired = true)]
        [ApiMember(Name = "TestRunId", Description = "The ID of the test run to get", IsRequired = true, ParameterType = "path")]
        public int TestRunId { get; set; }

        /// <summary>
        /// The unique ID of the project.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the test run belongs", IsRequired = true, ParameterType = "path")]
        public int ProjectId { get; set; }

        /// <summary>
        /// The status to record for the run, sent in the body as a free string; this type does not
        /// limit which codes are accepted.
        /// </summary>
        [DataMember(Name = "StatusCode", IsRequired = true)]
        public string StatusCode { get; set; }
    }

    /// <summary>
    /// GET of a single run. The Notes text is joined with + from string literals, which the
    /// compiler folds into one constant as attribute arguments require; it documents the existence
    /// and Read-privilege rules but does not enforce them.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/projects/{ProjectId}/run/{TestRunId}", "GET", Summary = "Returns a test run by its ID", Notes =
       "The project with the specified ID must exist. " +               
       "The test run with the specified ID must exist. " +
       "The authenticating user must have the Read privilege for Test Runs.")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestRun)]
    public class TestRunGetRequest : IRequestDto, IProjectSpecificDto, IReturn<TestRunResponse>
    {
        [DataMember(Name = "TestRunId", IsRequired = true)]
        [ApiMember(Name = "TestRunId", Description = "The ID of the test run to get", IsRequired = true, ParameterType = "path")]
        public int TestRunId { get; set; }

        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the test run belongs", IsRequired = true, ParameterType = "path")]
        public int ProjectId { get; set; }
    }
    
    /// <summary>
    /// Full description of one run. Value-typed members read as defaults when unset: Id, TestSetId,
    /// TestConfigId, ReleaseId and RunTime as 0, the flags as false, and DateStarted and
    /// DateFinished as DateTime.MinValue.
    /// </summary>
    [DataContract]
    [Api]
    public class TestRunResponse : IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IResponseDto
    {

        [DataMember(Name = "Id")]
        [Description("The unique identifier of the test run")]
        public int Id { get; set; }

        [DataMember(Name = "TestSetId")]
        [Description("The unique identifier of the test set")]
        public int TestSetId { get; set; }

        [DataMember(Name = "TestSetName")]
        [Description("The name of the test set")]
        public string TestSetName { get; set; }

        [DataMember(Name = "IsSequential")]
        [Description("Specifies whether the tests in the test set will run in sequence")]
        public bool IsSequential { get; set; }

        [DataMember(Name = "StatusCode")]
        [Description("The status of the test run")]
        public string StatusCode { get; set; }

        [DataMember(Name = "ExecutionType")]
        [Description("Specifies how the test set will run")]
        public string ExecutionType { get; set; }

        /// <summary>
        /// An int with no unit stated here; only the description calls it an average run time.
        /// </summary>
        [DataMember(Name = "RunTime")]
        [Description("The test run's average run time")]
        public int RunTime { get; set; }
        
        [DataMember(Name = "TestConfigId")]
        [Description("The unique identifier of the test configuration")]
        public int TestConfigId { get; set; }

        [DataMember(Name = "ConfigurationName")]
        [Description("The name of the configuration")]
        public string ConfigurationName { get; set; }

        [DataMember(Name = "ReleaseId")]
        [Description("The unique identifier of the release")]
        public int ReleaseId { get; set; }

        [DataMember(Name = "ReleaseName")]
        [Description("The name of the release")]
        public string ReleaseName { get; set; }

        [DataMember(Name = "DateStarted")]
        [Description("The date when the test run was started")]
        public DateTime DateStarted { get; set; }

        /// <summary>
        /// Not nullable, so a run without a finish still carries a date, DateTime.MinValue unless
        /// the handler sets another.
        /// </summary>
        [DataMember(Name = "DateFinished")]
        [Description("The date when the test run was finished")]
        public DateTime DateFinished { get; set; }

        /// <summary>
        /// Nullable, unlike DateStarted and DateFinished, so it can be sent as null instead of a
        /// placeholder date.
        /// </summary>
        [DataMember(Name = "RunningSince")]
        [Description("The period during which the test run")]
        public DateTime? RunningSince { get; set; }

        [DataMember(Name = "TestSetChanged")]       
        public bool TestSetChanged { get; set; }

        /// <summary>
        /// Definitions of the run's editable fields as EditFieldResponse objects; null unless the
        /// handler assigns an array.
        /// </summary>
        [DataMember(Name = "CustomFieldsDefinition")]
        public EditFieldResponse[] CustomFieldsDefinition { get; set; }

        [DataMember(Name = "AutoCreateDefect")]
        public bool AutoCreateDefect { get; set; }

        /// <summary>
        /// This flag and the four strings after it have no Description attribute, so the API
        /// metadata says nothing about them; unset, they read as false or null.
        /// </summary>
        [DataMember(Name = "IsCBT")]
        public bool IsCBT { get; set; }

        [DataMember(Name = "OperatingSystem")]
        public string OperatingSystem { get; set; }

        [DataMember(Name = "Browser")]
        public string Browser { get; set; }

        [DataMember(Name = "Resolution")]
        public string Resolution { get; set; }

        [DataMember(Name = "DeviceType")]
        public string DeviceType { get; set; }


    }
}
