/*
 * Declares the ServiceStack contracts for the step results of one test run item. These cover get
 * by id, partial update, create and delete, plus the single and collection response shapes. Every
 * request takes ProjectId, TestRunId and TestRunItemId from the URL path, and the get, patch and
 * delete requests share one route template that only the HTTP verb tells apart. Create and delete
 * also carry an IsSequentialRequest query flag through ISequentialDto. The post and patch bodies
 * hold step text and status, which the responses return with Id, IterationCnt and IsTokenized
 * added.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using ZALNETIA.Common.Domain;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.TestRunResult
{
    /// <summary>
    /// The result route is nested under the run and the item, so a caller must supply all four ids.
    /// ITestRunItemIdDto and ITestRunIdDto expose the parent ids through shared interfaces.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testruns/{TestRunId}/items/{TestRunItemId}/results/{Id}", "GET")]
    public class TestRunResultGetByIdRequest : IProjectSpecificDto, IRequestById<int>, IReturn<TestRunResultResponseSingle>, IRelatedTo<ZALNETIA.Common.Domain.TestRunResult>, ITestRunItemIdDto, ITestRunIdDto, IEntityIdSpecificDto<int>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", Description = "Id of the project the test run belongs to", IsRequired = true)]
        public int ProjectId { get; set; }
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
        [DataMember(Name = "TestRunItemId", IsRequired = true)]
        [ApiMember(Name = "TestRunItemId", ParameterType = "path", IsRequired = true)]
        public int TestRunItemId { get; set; }
        [DataMember(Name = "TestRunId", IsRequired = true)]
        [ApiMember(Name = "TestRunId", ParameterType = "path", IsRequired = true)]
        public int TestRunId { get; set; }
    }

    /// <summary>
    /// Uses the same template as the GET, chosen by the PATCH verb. The path values fill the id
    /// properties, while the remaining members come from the body.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testruns/{TestRunId}/items/{TestRunItemId}/results/{Id}", "PATCH")]
    public class TestRunResultPatchRequest : IProjectSpecificDto, IRequestPatch<int>, IReturn<TestRunResultResponseSingle>, IRelatedTo<ZALNETIA.Common.Domain.TestRunResult>, ITestRunItemIdDto, ITestRunIdDto, IEntityIdSpecificDto<int>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", Description = "Id of the project the test run belongs to", IsRequired = true)]
        public int ProjectId { get; set; }
        /// <summary>
        /// Seq is nullable here, unlike in the post request, so a patch can leave it out and it
        /// arrives as null. IsStoppedOnFail is a plain bool, so an omitted value reads as false and
        /// cannot be told apart from an explicit false.
        /// </summary>
        [DataMember(Name = "Seq")]
        public int? Seq { get; set; }
        [DataMember(Name = "IsStoppedOnFail")]
        public bool IsStoppedOnFail { get; set; }
        /// <summary>
        /// Each string member arrives as null when the body omits it.
        /// </summary>
        [DataMember(Name = "StatusCode")]
        public string StatusCode { get; set; }
        [DataMember(Name = "Step")]
        public string Step { get; set; }
        [DataMember(Name = "StepCriteria")]
        public string StepCriteria { get; set; }
        [DataMember(Name = "ExpectedResult")]
        public string ExpectedResult { get; set; }
        [DataMember(Name = "ActualResult")]
        public string ActualResult { get; set; }
        [DataMember(Name = "TestStepId")]
        public int? TestStepId { get; set; }

        //Defined for route. Set from the route, get setted in the controller
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
        [DataMember(Name = "TestRunItemId", IsRequired = true)]
        [ApiMember(Name = "TestRunItemId", ParameterType = "path", IsRequired = true)]
        public int TestRunItemId { get; set; }
        [DataMember(Name = "TestRunId", IsRequired = true)]
        [ApiMember(Name = "TestRunId", ParameterType = "path", IsRequired = true)]
        public int TestRunId { get; set; }
    }

    /// <summary>
    /// The POST targets the results collection without an {Id}, since the result being created has
    /// none yet. ISequentialDto adds the IsSequentialRequest flag, which is read from the query
    /// string.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testruns/{TestRunId}/items/{TestRunItemId}/results", "POST")]
    public class TestRunResultPostRequest : IProjectSpecificDto, IRequestPost, IReturn<TestRunResultResponseSingle>, IRelatedTo<ZALNETIA.Common.Domain.TestRunResult>, ITestRunItemIdDto, ITestRunIdDto, ISequentialDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", Description = "Id of the project the test run belongs to", IsRequired = true)]
        public int ProjectId { get; set; }
        /// <summary>
        /// Seq is a plain int here, so a body without it binds Seq as 0.
        /// </summary>
        [DataMember(Name = "Seq")]
        public int Seq { get; set; } 
        [DataMember(Name = "IsStoppedOnFail")]
        public bool IsStoppedOnFail { get; set; } 
        [DataMember(Name = "StatusCode")]
        public string StatusCode { get; set; } 
        [DataMember(Name = "Step")]
        public string Step { get; set; } 
        [DataMember(Name = "StepCriteria")]
        public string StepCriteria { get; set; } 
        [DataMember(Name = "ExpectedResult")]
        public string ExpectedResult { get; set; } 
        [DataMember(Name = "ActualResult")]
        public string ActualResult { get; set; }
        [DataMember(Name = "TestStepId")]
        public int? TestStepId { get; set; } 

        //Defined for route. Set from the route, get setted in the controller
        [DataMember(Name = "TestRunItemId", IsRequired = true)]
        [ApiMember(Name = "TestRunItemId", ParameterType = "path", IsRequired = true)]
        public int TestRunItemId { get; set; }
        [DataMember(Name = "TestRunId", IsRequired = true)]
        [ApiMember(Name = "TestRunId", ParameterType = "path", IsRequired = true)]
        public int TestRunId { get; set; }
        /// <summary>
        /// Read from the query, for example .../results?IsSequentialRequest=true. When absent, it
        /// binds as false.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }

    /// <summary>
    /// This envelope has the same shape as the item collection: a required Metadata plus a required
    /// list of single results, which must be sent empty rather than omitted.
    /// </summary>
    [Api]
    [DataContract]
    public class TestRunResultResponseCollection : IResponseDto
    {
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        [DataMember(Name = "Results", IsRequired = true)]
        public List<TestRunResultResponseSingle> Results { get; set; }
    }

    /// <summary>
    /// This is the response counterpart of the post and patch bodies. StepCriteria is accepted by
    /// both requests but has no member here, so it is not returned. IterationCnt and IsTokenized
    /// appear only on this side.
    /// </summary>
    [Api]
    [DataContract]
    public class TestRunResultResponseSingle : IResponseDto, IEntityIdSpecificDto<int>, IRelatedTo<ZALNETIA.Common.Domain.TestRunResult>
    {
        [DataMember(Name = "Id")]
        public int Id { get; set; }
        [DataMember(Name = "TestRunItemId")]
        public int TestRunItemId { get; set; }
        [DataMember(Name = "Seq")]
        public int Seq { get; set; }
        [DataMember(Name = "IsStoppedOnFail")]
        public bool IsStoppedOnFail { get; set; }
        [DataMember(Name = "StatusCode")]
        public string StatusCode { get; set; }
        [DataMember(Name = "Step")]
        public string Step { get; set; }
        [DataMember(Name = "ExpectedResult")]
        public string ExpectedResult { get; set; }
        [DataMember(Name = "ActualResult")]
        public string ActualResult { get; set; }
        [DataMember(Name = "TestStepId")]
        public int? TestStepId { get; set; }
        /// <summary>
        /// ProjectId is nullable in the response, whereas every request here requires it as a path
        /// int.
        /// </summary>
        [DataMember(Name = "ProjectId")]
        public int? ProjectId { get; set; }
        [DataMember(Name = "IterationCnt")]
        public int? IterationCnt { get; set; }
        /// <summary>
        /// IsTokenized is a string, matching the test run item response, so clients compare its
        /// text rather than read a bool.
        /// </summary>
        [DataMember(Name = "IsTokenized")]
        public string IsTokenized { get; set; }
    }


    /// <summary>
    /// Uses the same template as GET and PATCH, selected by the DELETE verb, and IReturnVoid
    /// declares that no response body is returned. Like the post request, it implements
    /// ISequentialDto, so the sequential flag can accompany a deletion.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testruns/{TestRunId}/items/{TestRunItemId}/results/{Id}", "DELETE")]
    public class TestRunResultDeleteRequest : IProjectSpecificDto, IRequestDelete<int>, IReturnVoid, IRelatedTo<ZALNETIA.Common.Domain.TestRunResult>, ITestRunItemIdDto, ITestRunIdDto, ISequentialDto, IEntityIdSpecificDto<int>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", Description = "Id of the project the test run belongs to", IsRequired = true)]
        public int ProjectId { get; set; }
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
        [DataMember(Name = "TestRunItemId", IsRequired = true)]
        [ApiMember(Name = "TestRunItemId", ParameterType = "path", IsRequired = true)]
        public int TestRunItemId { get; set; }
        [DataMember(Name = "TestRunId", IsRequired = true)]
        [ApiMember(Name = "TestRunId", ParameterType = "path", IsRequired = true)]
        public int TestRunId { get; set; }
        /// <summary>
        /// When left out of the query string, this binds as false, the same as in the post request.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
