/*
 * Contracts for reading, adding and updating the steps of one exploratory test through
 * ServiceStack routes nested under /ui/projects/{ProjectId}/exploratorytests/{Id}/steps. In every
 * request, Id holds the parent test's id from the path and ProjectId holds the project; StepId,
 * where present, picks one step. The single-step GET, PATCH and POST return
 * ExploratoryTestStepResponseSingle, the list GET returns ExploratoryTestStepCollectionResponse,
 * and the array PATCH returns no body. The update shapes use nullable Seq and IsStoppedOnFail,
 * while POST uses plain types that default to 0 and false.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.ExploratoryTesting.TestStep
{
    /// <summary>
    /// Tagged with the test's entity code rather than a step code, like every request in this
    /// namespace. It supports paging and SaveSettings but has no filter, search or sort options.
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequestAttribute(EntityCode.ExploratoryTest)]
    [Api(Description = "ExploratoryTestStep service")]
    [Route("/ui/projects/{ProjectId}/exploratorytests/{Id}/steps", "GET", Summary = "Get teststeps from exploratory test", Notes =
        "The project with the specified ID must exist. " +
        "The authenticating user must have the Read privilege for Tests.")]
    public class ExploratoryTestStepGetAllByTestIdRequest : IRequestAll, IEntityIdSpecificDto<int>, IReturn<ExploratoryTestStepCollectionResponse>, IRelatedTo<ExploratoryTestStep>, IProjectSpecificDto
    {
        /// <summary>
        /// The Id reffers to the test
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
        
        /// <summary>
        /// Bound from the {ProjectId} path segment, as in every step request.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Offset and Limit carry no explicit member name, so they use the property names and stay
        /// null when omitted from the query string.
        /// </summary>
        [DataMember]
        [ApiMember(ParameterType = "query")]
        public int? Offset { get; set; }

        [DataMember]
        [ApiMember(ParameterType = "query")]
        public int? Limit { get; set; }

        /// <summary>
        /// Plain bool, false unless the query string sets it.
        /// </summary>
        [DataMember(Name = "SaveSettings")]
        [ApiMember(Name = "SaveSettings", ParameterType = "query")]
        public bool SaveSettings { get; set; }
    }

    /// <summary>
    /// Fetches one step. Id is a separate property from StepId, so generic handling keyed on Id
    /// sees the test, and the step must be read from StepId.
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequestAttribute(EntityCode.ExploratoryTest)]
    [Api(Description = "ExploratoryTestStep service")]
    [Route("/ui/projects/{ProjectId}/exploratorytests/{Id}/steps/{StepId}", "GET", Summary = "Get teststep from exploratory test", Notes =
        "The project with the specified ID must exist. " +
        "The authenticating user must have the Read privilege for Tests.")]
    public class ExploratoryTestStepGetByIdByTestIdRequest : IRequestById<int>, IReturn<ExploratoryTestStepResponseSingle>, IRelatedTo<ExploratoryTestStep>, IEntityIdSpecificDto<int>, IProjectSpecificDto
    {
        /// <summary>
        /// The Id reffers to the test
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Picks the step within the test named by Id; for example, the path
        /// .../exploratorytests/7/steps/3 gives Id 7 and StepId 3.
        /// </summary>
        [DataMember(Name = "StepId", IsRequired = true)]
        [ApiMember(Name = "StepId", ParameterType = "path", IsRequired = true)]
        public int StepId { get; set; }

        /// <summary>
        /// Path-bound project id; it sits beside Id and StepId in the route template.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
    /// <summary>
    /// Batch update: one PATCH on the steps collection carries several step changes in Items, and
    /// through IReturnVoid it returns no response object.
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequestAttribute(EntityCode.ExploratoryTest)]
    [Api(Description = "ExploratoryTestStep service")]
    [Route("/ui/projects/{ProjectId}/exploratorytests/{Id}/steps", "PATCH", Summary = "Update array of the teststep in exploratory test", Notes =
        "The project with the specified ID must exist. " +
        "The authenticating user must have the Read privilege for Tests.")]
    public class ExploratoryTestStepPatchArrayRequest : IRequestPatch<int>, IReturnVoid, IRelatedTo<ExploratoryTestStep>, IEntityIdSpecificDto<int>, IProjectSpecificDto
    {
        /// <summary>
        /// The Id reffers to the test
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Path-bound project id, as in the other step requests.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Each element names its own step by Id, separate from the test Id in the path. Items
        /// stays null if the body omits it, and an empty array holds no changes.
        /// </summary>
        [DataMember(Name = "Items")]
        [Description("An array of the steps for Update operation")]
        public ExploratoryTestStepForUpdate[] Items { get; set; }
        
    }
    /// <summary>
    /// Body-only element of the batch PATCH: it has no route or path members, only an Id plus the
    /// fields to change.
    /// </summary>
    public class ExploratoryTestStepForUpdate : IRequestDto
    {
        /// <summary>
        /// Required in the body because this element has no path segment to identify it.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Nullable, so a missing Seq is null rather than 0; the string fields below likewise stay
        /// null when absent.
        /// </summary>
        [DataMember(Name = "Seq")]
        [Description("Sequence of the step")]
        public Nullable<int> Seq { get; set; }

        /// <summary>
        /// Null when absent, which keeps a missing value distinct from an explicit false.
        /// </summary>
        [DataMember(Name = "IsStoppedOnFail")]
        [Description("Specifies whether the test will stop if the step fails")]
        public Nullable<bool> IsStoppedOnFail { get; set; }

        /// <summary>
        /// A plain string; this class checks no set of allowed status codes.
        /// </summary>
        [DataMember(Name = "StatusCode")]
        [Description("The status of the test step")]
        public string StatusCode { get; set; }

        [DataMember(Name = "Step")]
        [Description("Describes instructions for a tester to follow during the step")]
        public string Step { get; set; }

        [DataMember(Name = "ExpectedResult")]
        [Description("Describes the expected outcome of the actions a tester performs during the step")]
        public string ExpectedResult { get; set; }

        [DataMember(Name = "ActualResult")]
        [Description("Describes the actual outcome of the actions a tester performs during the step")]
        public string ActualResult { get; set; }
    }
    /// <summary>
    /// Single-step version of ExploratoryTestStepForUpdate: the step is chosen by StepId in the
    /// path instead of an Id in the body, and the updated step is returned.
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequestAttribute(EntityCode.ExploratoryTest)]
    [Api(Description = "ExploratoryTestStep service")]
    [Route("/ui/projects/{ProjectId}/exploratorytests/{Id}/steps/{StepId}", "PATCH", Summary = "Update teststep in exploratory test", Notes =
        "The project with the specified ID must exist. " +
        "The authenticating user must have the Read privilege for Tests.")]
    public class ExploratoryTestStepPatchRequest : IRequestPatch<int>, IReturn<ExploratoryTestStepResponseSingle>, IRelatedTo<ExploratoryTestStep>, IEntityIdSpecificDto<int>, IProjectSpecificDto
    {
        /// <summary>
        /// The Id reffers to the test
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Path-bound; for .../exploratorytests/7/steps/3 this is 3 while Id is 7.
        /// </summary>
        [DataMember(Name = "StepId", IsRequired = true)]
        [ApiMember(Name = "StepId", ParameterType = "path", IsRequired = true)]
        public int StepId { get; set; }

        /// <summary>
        /// Same nullable handling as in ExploratoryTestStepForUpdate: null when the body omits it.
        /// </summary>
        [DataMember(Name = "Seq")]
        [Description("Sequence of the step")]
        public Nullable<int> Seq { get; set; }

        /// <summary>
        /// Nullable, so an omitted flag is not read as false.
        /// </summary>
        [DataMember(Name = "IsStoppedOnFail")]
        [Description("Specifies whether the test will stop if the step fails")]
        public Nullable<bool> IsStoppedOnFail { get; set; }

        [DataMember(Name = "StatusCode")]
        [Description("The status of the test step")]
        public string StatusCode { get; set; }

        [DataMember(Name = "Step")]
        [Description("Describes instructions for a tester to follow during the step")]
        public string Step { get; set; }

        [DataMember(Name = "ExpectedResult")]
        [Description("Describes the expected outcome of the actions a tester performs during the step")]
        public string ExpectedResult { get; set; }

        [DataMember(Name = "ActualResult")]
        [Description("Describes the actual outcome of the actions a tester performs during the step")]
        public string ActualResult { get; set; }
    }
    /// <summary>
    /// Used when adding the step to test
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequestAttribute(EntityCode.ExploratoryTest)]
    [Api(Description = "ExploratoryTestStep service")]
    [Route("/ui/projects/{ProjectId}/exploratorytests/{Id}/steps", "POST", Summary = "Add teststep to exploratory test", Notes = 
        "The project with the specified ID must exist. " +
        "The authenticating user must have the Read privilege for Tests.")]
    public class ExploratoryTestStepPostRequest : IRequestPost, IEntityIdSpecificDto<int>, IReturn<ExploratoryTestStepResponseSingle>, IRelatedTo<ExploratoryTestStep>, IProjectSpecificDto
    {
        /// <summary>
        /// The Id reffers to the test
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Path-bound project id; the new step's parent test comes from Id.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Plain int, so a POST without Seq yields Seq 0 instead of null.
        /// </summary>
        [DataMember(Name = "Seq")]
        [Description("Sequence of the step")]
        public int Seq { get; set; }

        /// <summary>
        /// Plain bool, so an omitted flag yields false.
        /// </summary>
        [DataMember(Name = "IsStoppedOnFail")]
        [Description("Specifies whether the test will stop if the step fails")]
        public bool IsStoppedOnFail { get; set; }

        /// <summary>
        /// StatusCode and the text fields below stay null if not sent; this class sets no default
        /// status.
        /// </summary>
        [DataMember(Name = "StatusCode")]
        [Description("The status of the test step")]
        public string StatusCode { get; set; }

        [DataMember(Name = "Step")]
        [Description("Describes instructions for a tester to follow during the step")]
        public string Step { get; set; }

        [DataMember(Name = "ExpectedResult")]
        [Description("Describes the expected outcome of the actions a tester performs during the step")]
        public string ExpectedResult { get; set; }

        [DataMember(Name = "ActualResult")]
        [Description("Describes the actual outcome of the actions a tester performs during the step")]
        public string ActualResult { get; set; }
    }

    //RESPONSE
    [DataContract]
    [Api]
    public class ExploratoryTestStepResponseSingle : IResponseDto, IEntityIdSpecificDto<int>, IRelatedTo<ExploratoryTestStep>
    {
        /// <summary>
        /// Here Id is the step's own id and TestId names the parent test, unlike the requests,
        /// where Id is the test.
        /// </summary>
        [DataMember(Name = "Id")]
        public int Id { get; set; }

        [DataMember(Name = "TestId")]
        public int TestId { get; set; }

        /// <summary>
        /// Non-nullable, so every returned step carries a concrete sequence number and stop flag.
        /// </summary>
        [DataMember(Name = "Seq")]
        public int Seq { get; set; }

        [DataMember(Name = "IsStoppedOnFail")]
        public bool IsStoppedOnFail { get; set; }

        /// <summary>
        /// Strings that may be null when the step has no value for them.
        /// </summary>
        [DataMember(Name = "StatusCode")]
        public string StatusCode { get; set; }

        [DataMember(Name = "Step")]
        public string Step { get; set; }

        [DataMember(Name = "ExpectedResult")]
        public string ExpectedResult { get; set; }

        [DataMember(Name = "ActualResult")]
        public string ActualResult { get; set; }

        /// <summary>
        /// ProjectId and UserId are plain ints here, so a missing value shows as 0, whereas the
        /// test response declares UserId as nullable.
        /// </summary>
        [DataMember(Name = "ProjectId")]
        public int ProjectId { get; set; }

        [DataMember(Name = "UserId")]
        public int UserId { get; set; }
    }
}
