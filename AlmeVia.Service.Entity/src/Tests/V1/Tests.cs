/*
 * Defines the version 1 HTTP contract for tests in a project as ServiceStack request and response
 * classes; the classes hold no logic. A client creates a test by POSTing RequestTestPost and
 * updates one by PUTting RequestTestPut; both carry an array of RequestTestStep and a list of
 * CustomField. A client lists tests with either RequestTestsAll (GET) or RequestTestsAllPost (POST
 * to /search), which share the same paging and filter fields. Every request names its reply
 * through IReturn: ResponseTestSingle for writes and ResponseTestCollection for lists.
 * ResponseTestSingle nests ResponseTestStep items, the server-side form of a step. All route
 * classes carry ExcludeFromSwagger and EntityCodeSpecificRequest(EntityCode.Test).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using ServiceStack.ServiceHost;

using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;
using AlmeVia.Service.Entity.TestParams;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;

namespace AlmeVia.Service.Entity.Tests.V1
{
	#region Requests

    [Api("Test Service")]
    [Route("/api/v1/projects/{ProjectId}/tests", "POST", Summary = @"Creates a new test", Notes = @"The authenticating user must have the <i>Add</i> privilege for <i>Test Library</i>.")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    [ExcludeFromSwagger]
    public class RequestTestPost : IReturn<ResponseTestSingle>, IRequestTestWrite, ICustomFieldsDto, IRequestDto
    {
        #region IProjectSpecificDto

        [ApiMember(Name = "ProjectId", Description = "The ID of the project you need to add a test to", ParameterType = "path", DataType = "int", IsRequired = true)]
        public Int32 ProjectId { get; set; }

        #endregion

        #region IRequestTestWrite

        [Description("The title of the test")]
        public String Title { get; set; }
        [Description("The status of the test. Possible values are based on the choice list")]
        public String Status { get; set; }
        [Description("Specifies whether the test is enabled (active)")]
        public Boolean? Active { get; set; }
        [Description("The ID of the user to whom the test is assigned")]
        public Int32 AssigneeUserId { get; set; }
        [Description("An array of objects that describe custom fields and their values")]
        public IEnumerable<CustomField> CustomFields { get; set; }
        [Description("The test description. Can include an HTML markup")]
        public String Description { get; set; }
        [Description("Specifies how the test will run. Possible values are based on the choice list")]
        public String ExecutionType { get; set; }
        [Description("The ID of the folder to which the test belongs")]
        public Int32? FolderId { get; set; }
        [Description("Specifies the test priority. Possible values are based on the choice list")]
        public String Priority { get; set; }
        [Description("An array of objects that describe the test steps")]
        public RequestTestStep[] TestSteps { get; set; }
        [Description("Type of the test. Possible values are based on the choice list")]
        public String TestType { get; set; }
        [Description("For importing: to retain the original key that was imported")]
        public Int32 OriginalId { get; set; }

        #endregion
    }

    [Api("Test Service")]
    [Route("/api/v1/projects/{ProjectId}/tests/{Id}", "PUT", Summary = @"Updates a test", Notes = @"The test with the specified ID must exist. The authenticating user must have the <i>Update</i> privilege for <i>Test Library</i>.")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    [ExcludeFromSwagger]
    public class RequestTestPut : IReturn<ResponseTestSingle>, IRequestTestWrite, IIdentifiableDto, ICustomFieldsDto, IRequestDto
    {
        #region IProjectSpecificDto
        [ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the test", ParameterType = "path", DataType = "int", IsRequired = true)]
        public Int32 ProjectId { get; set; }
        #endregion

        #region IIdentifiableDto

        [ApiMember(Name = "Id", Description = "The ID of the test you need to update", ParameterType = "path", DataType = "int", IsRequired = true)]
        public Int32 Id { get; set; }
        #endregion

        #region IRequestTestWrite

        [Description("The title of the test")]
        public String Title { get; set; }
        [Description("The status of the test. Possible values are based on the choice list")]
        public String Status { get; set; }
        [Description("Specifies whether the test is enabled (active)")]
        public Boolean? Active { get; set; }
        [Description("The ID of the user to whom the test is assigned")]
        public Int32 AssigneeUserId { get; set; }
        [Description("An array of objects that describe custom fields and their values")]
        public IEnumerable<CustomField> CustomFields { get; set; }
        [Description("The test description. Can include an HTML markup")]
        public String Description { get; set; }
        [Description("Specifies how the test will run. Possible values are based on the choice list")]
        public String ExecutionType { get; set; }
        [Description("The ID of the folder to which the test belongs")]
        public Int32? FolderId { get; set; }
        [Description("The ID of the user who owns the test")]
        public Int32 OwnerUserId { get; set; }
        [Description("Specifies the test priority. Possible values are based on the choice list")]
        public String Priority { get; set; }
        [Description("An array of objects that describe the test steps")]
        public RequestTestStep[] TestSteps { get; set; }
        [Description("Type of the test. Possible values are based on the choice list")]
        public String TestType { get; set; }
        [Description("For importing: to retain the original key that was imported")]
        public Int32 OriginalId { get; set; }

        #endregion
    }

	[Api("Test Service")]
	[Route("/api/v1/projects/{ProjectId}/tests", "GET", Summary = @"Returns the list of tests in a project", Notes = @"The authenticating user must have the <i>Read</i> privilege for the <i>Test Library</i>.")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    [ExcludeFromSwagger]
	public class RequestTestsAll : IReturn<ResponseTestCollection>, IRequestAll, IProjectSpecificDto
	{
        [ApiMember(Name = "ProjectId", Description = "The ID of the project that contains tests", ParameterType = "path", DataType = "int", IsRequired = true)]
        public Int32 ProjectId { get; set; }
        [ApiMember(Name = "Offset", Description = "The number of tests to skip before counting the returned tests", ParameterType = "query", DataType = "int", IsRequired = false)]
        public Int32? Offset { get; set; }
        [ApiMember(Name = "Limit", Description = "The maximum number of tests to return", ParameterType = "query", DataType = "int", IsRequired = false)]
        public Int32? Limit { get; set; }
        [ApiMember(Name = "Filter", Description = "The filter expression to apply to the list of tests", ParameterType = "query", DataType = "string", IsRequired = false)]
        public String Filter { get; set; }
    }

    [Route("/api/v1/projects/{ProjectId}/tests/search", "POST", Summary = @"Returns the list of tests in a project", Notes = @"The authenticating user must have the <i>Read</i> privilege for the <i>Test Library</i>. This method fully equivalent to GET method, but this one allows you to send large filter string.")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    [ExcludeFromSwagger]
    public class RequestTestsAllPost : IReturn<ResponseTestCollection>, IRequestAll, IProjectSpecificDto
    {
        [ApiMember(Name = "ProjectId", Description = "The ID of the project that contains tests", ParameterType = "path", DataType = "int", IsRequired = true)]
        public Int32 ProjectId { get; set; }
        [ApiMember(Name = "Offset", Description = "The number of tests to skip before counting the returned tests", ParameterType = "query", DataType = "int", IsRequired = false)]
        public Int32? Offset { get; set; }
        [ApiMember(Name = "Limit", Description = "The maximum number of tests to return", ParameterType = "query", DataType = "int", IsRequired = false)]
        public Int32? Limit { get; set; }
        [Description("Filters description")]
        public String Filter { get; set; }
    }
	#endregion

	#region Responses

    /// <summary>
    /// Reply for both list requests. It derives from CollectionResponseBase with ResponseTestSingle
    /// as its item type.
    /// </summary>
    public class ResponseTestCollection : CollectionResponseBase<ResponseTestSingle>
    {
        [ApiMember(Name = "Metadata", Description = "Metadata about the test list", ParameterType = "body", DataType = "Metadata", IsRequired = true)]
        public override CollectionResponseMetadata Metadata { get; set; }

        [ApiMember(Name = "Results", Description = "An array of tests", ParameterType = "body", DataType = "List", IsRequired = true)]
        public override ResponseTestSingle[] Results { get; set; }
    }

    /// <summary>
    /// A step as the client sends it on create or update. It has no Id, dates or user IDs; those
    /// appear only on ResponseTestStep.
    /// </summary>
    public class RequestTestStep
    {
        [ApiMember(Name = "ExpectedResult", Description = "Describes the expected outcome of the actions a tester performs during the step. Can contain an HTML markup", ParameterType = "body", DataType = "string", IsRequired = true)]
        public String ExpectedResult { get; set; }
        [ApiMember(Name = "IsStoppedOnFail", Description = "Specifies whether the test will stop if the step fails", ParameterType = "body", DataType = "bool", IsRequired = true)]
        public Boolean IsStoppedOnFail { get; set; }
        [ApiMember(Name = "Seq", Description = "The ordinal number of the step in the test", ParameterType = "body", DataType = "int", IsRequired = true)]
        public Int32 Seq { get; set; }
        [ApiMember(Name = "Step", Description = "Describes instructions for a tester to follow during the step. Can contain an HTML markup", ParameterType = "body", DataType = "string", IsRequired = true)]
        public String Step { get; set; }
        [ApiMember(Name = "CallToTestParams", Description = "Represents a dictionary of parameter's values accessed by names", ParameterType = "body", DataType = "TestParamsDto[]", IsRequired = true)]
        public TestParamsDto[] CallToTestParams { get; set; }
    }

    /// <summary>
    /// Full representation of one test as returned by POST, PUT and the list requests. It
    /// implements several marker interfaces (custom fields, project, ACL group, identifiable,
    /// folder), so shared code can treat it through any of them. Many fields come in pairs of an ID
    /// plus a display name, such as AssigneeUserId with AssignedToName and OwnerUserId with
    /// OwnerName.
    /// </summary>
    public class ResponseTestSingle : ICustomFieldsDto, IProjectSpecificDto, IAclGroupDto, IResponseDto, IIdentifiableDto, IHasFolderDto
    {
        [ApiMember(Name = "Id", Description = "The unique identifier of the test", ParameterType = "body", DataType = "int", IsRequired = true)]
        public Int32 Id { get; set; }
        [ApiMember(Name = "Title", Description = "The title of the test", ParameterType = "body", DataType = "string", IsRequired = true)]
        public String Title { get; set; }
        [ApiMember(Name = "Status", Description = "The status of the test. Possible values are based on the choice list", ParameterType = "body", DataType = "string", IsRequired = true)]
        public String Status { get; set; }
        [ApiMember(Name = "ProjectId", Description = "Id of a project the defect belongs to.", ParameterType = "path", DataType = "int", IsRequired = true)]
        public Int32 ProjectId { get; set; }
        [ApiMember(Name = "AclPermissions", Description = "Permissions sum of Read, Update, Delete and Add.", ParameterType = "body", DataType = "PermissionsDto", IsRequired = true)]
        public Permissions __permissions { get; set; }
        [ApiMember(Name = "Active", Description = "Specifies whether the test is enabled (active)", ParameterType = "body", DataType = "bool", IsRequired = true)]
        public Boolean Active { get; set; }
        [ApiMember(Name = "AssignedToName", Description = "The name of the user to whom the test is assigned, in the Last name, First name format", ParameterType = "body", DataType = "string", IsRequired = true)]
        public String AssignedToName { get; set; }
        [ApiMember(Name = "AssigneeUserId", Description = "The ID of the user to whom the test is assigned. 0 if the test is not assigned to anyone", ParameterType = "body", DataType = "int", IsRequired = true)]
        public Int32 AssigneeUserId { get; set; }
        [ApiMember(Name = "AvgRunTime", Description = "The test's average run time, in seconds", ParameterType = "body", DataType = "int", IsRequired = false)]
        public Int32 AvgRunTime { get; set; }
        [ApiMember(Name = "AvgRunTimeFormated", Description = "The test's average run time, in the hh:mm:ss format", ParameterType = "body", DataType = "string", IsRequired = true)]
        public String AvgRunTimeFormated { get; set; }
        [ApiMember(Name = "CreateUserId", Description = "The ID of the user who created the test", ParameterType = "body", DataType = "int", IsRequired = false)]
        public Int32 CreateUserId { get; set; }
        [ApiMember(Name = "CustomFields", Description = "An array of objects that describe the test's custom fields and their values", ParameterType = "body", DataType = "Array", IsRequired = false)]
        [CustomFields]
        public IEnumerable<CustomField> CustomFields { get; set; }
        [ApiMember(Name = "DateCreated", Description = "The date when the test was created", ParameterType = "body", DataType = "Date", IsRequired = true)]
        public DateTime DateCreated { get; set; }
        /// <summary>
        /// Nullable, so a test never touched by an escalation rule can report null.
        /// LastEscalationRuleId is nullable for the same reason.
        /// </summary>
        [ApiMember(Name = "DateLastEscalated", Description = "The date when the test was last processed by an escalation rule", ParameterType = "body", DataType = "Date", IsRequired = false)]
        public DateTime? DateLastEscalated { get; set; }
        [ApiMember(Name = "DateUpdated", Description = "The date when the test was last modified", ParameterType = "body", DataType = "Date", IsRequired = true)]
        public DateTime DateUpdated { get; set; }
        [ApiMember(Name = "Description", Description = "The test description", ParameterType = "body", DataType = "string", IsRequired = false)]
        public String Description { get; set; }
        [ApiMember(Name = "ExecutionType", Description = "Specifies how the test will run. Possible values are based on the choice list", ParameterType = "body", DataType = "string", IsRequired = true)]
        public String ExecutionType { get; set; }
        [ApiMember(Name = "FolderId", Description = "The ID of the folder to which the test belongs", ParameterType = "body", DataType = "int", IsRequired = false)]
        public Int32? FolderId { get; set; }
        [ApiMember(Name = "FolderName", Description = "The name of the folder to which the test belongs", ParameterType = "body", DataType = "string", IsRequired = true)]
        public String FolderName { get; set; }
        [ApiMember(Name = "ImportId", Description = "The ID of the operation that imported the test from an external file to the Test Library. If the test was not imported, is 0", ParameterType = "body", DataType = "int", IsRequired = false)]
        public Int32 ImportId { get; set; }
        [ApiMember(Name = "LastEscalationRule", Description = "The name of the escalation rule that processed the test last", ParameterType = "body", DataType = "string", IsRequired = true)]
        public String LastEscalationRule { get; set; }
        [ApiMember(Name = "LastEscalationRuleId", Description = "The ID of the escalation rule that processed the test last", ParameterType = "body", DataType = "int", IsRequired = false)]
        public Int32? LastEscalationRuleId { get; set; }
        [ApiMember(Name = "LastRunByName", Description = "The name of the user who run the test last, in the Last name, First name format", ParameterType = "body", DataType = "string", IsRequired = true)]
        public String LastRunByName { get; set; }
        [ApiMember(Name = "LastRunByUserId", Description = "The ID of the user, who ran the test last", ParameterType = "body", DataType = "int", IsRequired = false)]
        public Int32 LastRunByUserId { get; set; }
        [ApiMember(Name = "LastRunDate", Description = "The date when the test ran last", ParameterType = "body", DataType = "Date", IsRequired = false)]
        public DateTime LastRunDate { get; set; }
        [ApiMember(Name = "LastRunStatus", Description = "The status of the last test run", ParameterType = "body", DataType = "string", IsRequired = true)]
        public String LastRunStatus { get; set; }
        [ApiMember(Name = "LastRunTestSet", Description = "The ID of the test set, as part of which the test ran last", ParameterType = "body", DataType = "int", IsRequired = false)]
        public Int32 LastRunTestSet { get; set; }
        [ApiMember(Name = "LastRunTestSetTitle", Description = "The name of the test set, as part of which the test ran last", ParameterType = "body", DataType = "string", IsRequired = true)]
        public String LastRunTestSetTitle { get; set; }
        [ApiMember(Name = "NbrEscalations", Description = "The number of times the test was processed by escalation rules", ParameterType = "body", DataType = "int", IsRequired = false)]
        public Int32 NbrEscalations { get; set; }
        [ApiMember(Name = "NbrEvents", Description = "Reserved", ParameterType = "body", DataType = "int", IsRequired = false)]
        public Int32 NbrEvents { get; set; }
        [ApiMember(Name = "NbrFailStatus", Description = "The number of times the test failed", ParameterType = "body", DataType = "int", IsRequired = false)]
        public Int32 NbrFailStatus { get; set; }
        [ApiMember(Name = "NbrFiles", Description = "The number of files attached to the test", ParameterType = "body", DataType = "int", IsRequired = false)]
        public Int32 NbrFiles { get; set; }
        [ApiMember(Name = "NbrNotes", Description = "The number of notes attached to the test", ParameterType = "body", DataType = "int", IsRequired = false)]
        public Int32 NbrNotes { get; set; }
        [ApiMember(Name = "NbrPassStatus", Description = "The number of times the test passed.", ParameterType = "body", DataType = "int", IsRequired = false)]
        public Int32 NbrPassStatus { get; set; }
        [ApiMember(Name = "NbrSteps", Description = "The number of steps the test has", ParameterType = "body", DataType = "int", IsRequired = false)]
        public Int32 NbrSteps { get; set; }
        [ApiMember(Name = "NbrTimesRun", Description = "The number of times the test ran", ParameterType = "body", DataType = "int", IsRequired = false)]
        public Int32 NbrTimesRun { get; set; }
        [ApiMember(Name = "NotesDescription", Description = "The latest note attached to the test", ParameterType = "body", DataType = "string", IsRequired = true)]
        public String NotesDescription { get; set; }
        [ApiMember(Name = "OriginalId", Description = "The original ID of the test as it was specified in an external file before the test was imported to the product. If the test was not imported, 0", ParameterType = "body", DataType = "int", IsRequired = false)]
        public Int32 OriginalId { get; set; }
        [ApiMember(Name = "OwnerName", Description = "The name of the user, who owns the test, in the Last name, First name format.", ParameterType = "body", DataType = "string", IsRequired = true)]
        public String OwnerName { get; set; }
        [ApiMember(Name = "OwnerUserId", Description = "The ID of the user who owns the test", ParameterType = "body", DataType = "int", IsRequired = true)]
        public Int32 OwnerUserId { get; set; }
        [ApiMember(Name = "Priority", Description = "The test priority. Possible values are based on the choice list", ParameterType = "body", DataType = "string", IsRequired = true)]
        public String Priority { get; set; }
        /// <summary>
        /// Server-side steps, as ResponseTestStep items. Unlike its neighbouring fields, this one
        /// carries no ApiMember attribute.
        /// </summary>
        public ResponseTestStep[] TestSteps { get; set; }
        [ApiMember(Name = "TestType", Description = "Type of the test. Possible values are based on the choice list", ParameterType = "body", DataType = "string", IsRequired = true)]
        public String TestType { get; set; }
        [ApiMember(Name = "UpdateUserId", Description = "The ID of the last user who modified the test", ParameterType = "body", DataType = "int", IsRequired = false)]
        public Int32 UpdateUserId { get; set; }
        [ApiMember(Name = "UserName", Description = "The name of the last user, who updated the test, in the Last name, First name format", ParameterType = "body", DataType = "string", IsRequired = true)]
        public String UserName { get; set; }
        [ApiMember(Name = "Version", Description = "The version of the test", ParameterType = "body", DataType = "int", IsRequired = false)]
        public Int32? Version { get; set; }
    }

    /// <summary>
    /// A step as returned inside ResponseTestSingle.TestSteps. It adds server-assigned identity,
    /// audit dates, user IDs, a file count and permissions to the fields of RequestTestStep.
    /// </summary>
    public class ResponseTestStep : IAclGroupDto, IResponseDto
	{
        [ApiMember(Name = "TestStepId", Description = "The unique identifier of the step among other test steps in the Test Library", ParameterType = "body", DataType = "int", IsRequired = true)]
        public Int32 Id { get; set; }
        [ApiMember(Name = "AclPermissions", Description = "Permissions sum of Read, Update, Delete and Add.", ParameterType = "body", DataType = "PermissionsDto", IsRequired = true)]
        public Permissions __permissions { get; set; }
        [ApiMember(Name = "CreateUserId", Description = "The ID of the user who created the step", ParameterType = "body", DataType = "int", IsRequired = true)]
        public Int32 CreateUserId { get; set; }
        [ApiMember(Name = "DateCreated", Description = "The date when the step was created", ParameterType = "body", DataType = "DateTime", IsRequired = true)]
        public DateTime DateCreated { get; set; }
        [ApiMember(Name = "DateUpdated", Description = "The date when the step was last modified", ParameterType = "body", DataType = "DateTime", IsRequired = true)]
        public DateTime DateUpdated { get; set; }
        [ApiMember(Name = "ExpectedResult", Description = "The expected outcome of the actions a tester performs during the step", ParameterType = "body", DataType = "string", IsRequired = true)]
        public String ExpectedResult { get; set; }
        [ApiMember(Name = "IsStoppedOnFail", Description = "Specifies whether the test will stop if the step fails", ParameterType = "body", DataType = "bool", IsRequired = true)]
        public Boolean IsStoppedOnFail { get; set; }
        [ApiMember(Name = "NbrFiles", Description = "The number of files attached to the step", ParameterType = "body", DataType = "int", IsRequired = true)]
        public Int32 NbrFiles { get; set; }
        [ApiMember(Name = "Seq", Description = "The ordinal number of the step in the test", ParameterType = "body", DataType = "int", IsRequired = true)]
        public Int32 Seq { get; set; }
        [ApiMember(Name = "Step", Description = "The instructions for a tester to follow during the step", ParameterType = "body", DataType = "string", IsRequired = true)]
        public String Step { get; set; }
        [ApiMember(Name = "UpdateUserId", Description = "The ID of the last user who modified the step", ParameterType = "body", DataType = "int", IsRequired = true)]
        public Int32 UpdateUserId { get; set; }
        [ApiMember(Name = "CallToTestParams", Description = "Represents a dictionary of parameter's values accessed by names", ParameterType = "body", DataType = "TestParamsDto[]", IsRequired = true)]
        public TestParamsDto[] CallToTestParams { get; set; }
	}
	#endregion
}
