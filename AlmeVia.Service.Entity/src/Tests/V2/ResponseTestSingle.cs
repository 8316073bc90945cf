/*
 * Describes the full state of one test as returned by the service, plus a nested type for each of
 * its steps. Both are plain property bags with no logic, so every value is set by whatever builds
 * the response. The ApiMember attributes only supply documentation such as name, type and whether
 * a member is required. ResponseTestSingle holds the test's fields, display names and counters,
 * and embeds its steps as an array of ResponseTestStep, each of which can reference another test
 * and pass it parameters.
 */
using System;
using System.Collections.Generic;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;
using AlmeVia.Service.Entity.TestParams;

namespace AlmeVia.Service.Entity.Tests.V2
{
	/// <summary>
	/// Several IDs are paired with display names, such as AssigneeUserId with AssignedToName and
	/// OwnerUserId with OwnerName. Nothing here keeps a pair consistent, so the code filling the
	/// response must set both.
	/// </summary>
	public class ResponseTestSingle : ICustomFieldsDto, IProjectSpecificDto, IAclGroupDto, IResponseDto, IIdentifiableDto, IHasFolderDto
	{
		[ApiMember(Name = "Id", Description = "The unique identifier of the test", ParameterType = "body", DataType = "int", IsRequired = true)]
		public int Id { get; set; }

		[ApiMember(Name = "Title", Description = "The title of the test", ParameterType = "body", DataType = "string", IsRequired = true)]
		public string Title { get; set; }

		/// <summary>
		/// Status, ExecutionType, Priority and TestType are plain strings, and nothing here checks
		/// them against a choice list.
		/// </summary>
		[ApiMember(Name = "Status", Description = "The status of the test. Possible values are based on the choice list", ParameterType = "body", DataType = "string", IsRequired = true)]
		public string Status { get; set; }

		/// <summary>
		/// ProjectId is the only member documented as a path parameter; the others with ApiMember
		/// are documented as body members.
		/// </summary>
		[ApiMember(Name = "ProjectId", Description = "Id of a project the defect belongs to.", ParameterType = "path", DataType = "int", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// The attribute documents this member as AclPermissions, but the property itself is named
		/// __permissions.
		/// </summary>
		[ApiMember(Name = "AclPermissions", Description = "Permissions sum of Read, Update, Delete and Add.", ParameterType = "body", DataType = "PermissionsDto", IsRequired = true)]
		public Permissions __permissions { get; set; }

		[ApiMember(Name = "Active", Description = "Specifies whether the test is enabled (active)", ParameterType = "body", DataType = "bool", IsRequired = true)]
		public bool Active { get; set; }

		[ApiMember(Name = "AssignedToName", Description = "The name of the user to whom the test is assigned, in the Last name, First name format", ParameterType = "body", DataType = "string", IsRequired = true)]
		public string AssignedToName { get; set; }

		[ApiMember(Name = "AssigneeUserId", Description = "The ID of the user to whom the test is assigned. 0 if the test is not assigned to anyone", ParameterType = "body", DataType = "int", IsRequired = true)]
		public int AssigneeUserId { get; set; }

		/// <summary>
		/// AvgRunTime and AvgRunTimeFormatted are independent, since nothing derives one from the
		/// other, so both must be filled. For example, 3725 seconds corresponds to 01:02:05 in
		/// hh:mm:ss.
		/// </summary>
		[ApiMember(Name = "AvgRunTime", Description = "The test's average run time, in seconds", ParameterType = "body", DataType = "int", IsRequired = false)]
		public int AvgRunTime { get; set; }

		[ApiMember(Name = "AvgRunTimeFormatted", Description = "The test's average run time, in the hh:mm:ss format", ParameterType = "body", DataType = "string", IsRequired = true)]
		public string AvgRunTimeFormatted { get; set; }

		[ApiMember(Name = "CreateUserId", Description = "The ID of the user who created the test", ParameterType = "body", DataType = "int", IsRequired = false)]
		public int CreateUserId { get; set; }

		[ApiMember(Name = "CustomFields", Description = "An array of objects that describe the test's custom fields and their values", ParameterType = "body", DataType = "Array", IsRequired = false)]
		[CustomFields]
		public IEnumerable<CustomField> CustomFields { get; set; }

		/// <summary>
		/// DateCreated and DateUpdated are non-nullable, so an unset value stays DateTime.MinValue
		/// rather than null, unlike the nullable DateLastEscalated.
		/// </summary>
		[ApiMember(Name = "DateCreated", Description = "The date when the test was created", ParameterType = "body", DataType = "Date", IsRequired = true)]
		public DateTime DateCreated { get; set; }

		[ApiMember(Name = "DateLastEscalated", Description = "The date when the test was last processed by an escalation rule", ParameterType = "body", DataType = "Date", IsRequired = false)]
		public DateTime? DateLastEscalated { get; set; }

		[ApiMember(Name = "DateUpdated", Description = "The date when the test was last modified", ParameterType = "body", DataType = "Date", IsRequired = true)]
		public DateTime DateUpdated { get; set; }

		[ApiMember(Name = "Description", Description = "The test description", ParameterType = "body", DataType = "string", IsRequired = false)]
		public string Description { get; set; }

		[ApiMember(Name = "ExecutionType", Description = "Specifies how the test will run. Possible values are based on the choice list", ParameterType = "body", DataType = "string", IsRequired = true)]
		public string ExecutionType { get; set; }

		/// <summary>
		/// Nullable, so a response can carry null here where a plain int would show 0; FolderName
		/// is a separate string that must be kept in step with it.
		/// </summary>
		[ApiMember(Name = "FolderId", Description = "The ID of the folder to which the test belongs", ParameterType = "body", DataType = "int", IsRequired = false)]
		public int? FolderId { get; set; }

		[ApiMember(Name = "FolderName", Description = "The name of the folder to which the test belongs", ParameterType = "body", DataType = "string", IsRequired = true)]
		public string FolderName { get; set; }

		/// <summary>
		/// ImportId and OriginalId use 0, the int default, for a test that was not imported, so
		/// leaving the property unset reads the same as not imported.
		/// </summary>
		[ApiMember(Name = "ImportId", Description = "The ID of the operation that imported the test from an external file to the Test Library. If the test was not imported, is 0", ParameterType = "body", DataType = "int", IsRequired = false)]
		public int ImportId { get; set; }

		[ApiMember(Name = "LastEscalationRule", Description = "The name of the escalation rule that processed the test last", ParameterType = "body", DataType = "string", IsRequired = true)]
		public string LastEscalationRule { get; set; }

		/// <summary>
		/// LastEscalationRuleId is nullable while NbrEscalations is a plain int, so a test never
		/// escalated can show null here next to a count of 0.
		/// </summary>
		[ApiMember(Name = "LastEscalationRuleId", Description = "The ID of the escalation rule that processed the test last", ParameterType = "body", DataType = "int", IsRequired = false)]
		public int? LastEscalationRuleId { get; set; }

		[ApiMember(Name = "LastRunByName", Description = "The name of the user who run the test last, in the Last name, First name format", ParameterType = "body", DataType = "string", IsRequired = true)]
		public string LastRunByName { get; set; }

		[ApiMember(Name = "LastRunByUserId", Description = "The ID of the user, who ran the test last", ParameterType = "body", DataType = "int", IsRequired = false)]
		public int LastRunByUserId { get; set; }

		/// <summary>
		/// Unlike DateLastEscalated, this cannot be null even for a test that never ran, and an
		/// unset value stays DateTime.MinValue.
		/// </summary>
		[ApiMember(Name = "LastRunDate", Description = "The date when the test ran last", ParameterType = "body", DataType = "Date", IsRequired = false)]
		public DateTime LastRunDate { get; set; }

		[ApiMember(Name = "LastRunStatus", Description = "The status of the last test run", ParameterType = "body", DataType = "string", IsRequired = true)]
		public string LastRunStatus { get; set; }

		/// <summary>
		/// Holds the test set's int ID, paired with its name in LastRunTestSetTitle.
		/// </summary>
		[ApiMember(Name = "LastRunTestSet", Description = "The ID of the test set, as part of which the test ran last", ParameterType = "body", DataType = "int", IsRequired = false)]
		public int LastRunTestSet { get; set; }

		[ApiMember(Name = "LastRunTestSetTitle", Description = "The name of the test set, as part of which the test ran last", ParameterType = "body", DataType = "string", IsRequired = true)]
		public string LastRunTestSetTitle { get; set; }

		/// <summary>
		/// The counters from NbrEscalations to NbrTimesRun are plain ints defaulting to 0, and no
		/// relation among them, such as passes plus failures against runs, is enforced here.
		/// </summary>
		[ApiMember(Name = "NbrEscalations", Description = "The number of times the test was processed by escalation rules", ParameterType = "body", DataType = "int", IsRequired = false)]
		public int NbrEscalations { get; set; }

		[ApiMember(Name = "NbrEvents", Description = "Reserved", ParameterType = "body", DataType = "int", IsRequired = false)]
		public int NbrEvents { get; set; }

		[ApiMember(Name = "NbrFailStatus", Description = "The number of times the test failed", ParameterType = "body", DataType = "int", IsRequired = false)]
		public int NbrFailStatus { get; set; }

		[ApiMember(Name = "NbrFiles", Description = "The number of files attached to the test", ParameterType = "body", DataType = "int", IsRequired = false)]
		public int NbrFiles { get; set; }

		[ApiMember(Name = "NbrNotes", Description = "The number of notes attached to the test", ParameterType = "body", DataType = "int", IsRequired = false)]
		public int NbrNotes { get; set; }

		[ApiMember(Name = "NbrPassStatus", Description = "The number of times the test passed.", ParameterType = "body", DataType = "int", IsRequired = false)]
		public int NbrPassStatus { get; set; }

		/// <summary>
		/// NbrSteps is stored on its own and is not computed from TestSteps, so the two agree only
		/// if the code building the response makes them agree.
		/// </summary>
		[ApiMember(Name = "NbrSteps", Description = "The number of steps the test has", ParameterType = "body", DataType = "int", IsRequired = false)]
		public int NbrSteps { get; set; }

		[ApiMember(Name = "NbrTimesRun", Description = "The number of times the test ran", ParameterType = "body", DataType = "int", IsRequired = false)]
		public int NbrTimesRun { get; set; }

		[ApiMember(Name = "NotesDescription", Description = "The latest note attached to the test", ParameterType = "body", DataType = "string", IsRequired = true)]
		public string NotesDescription { get; set; }

		[ApiMember(Name = "OriginalId", Description = "The original ID of the test as it was specified in an external file before the test was imported to the product. If the test was not imported, 0", ParameterType = "body", DataType = "int", IsRequired = false)]
		public int OriginalId { get; set; }

		[ApiMember(Name = "OwnerName", Description = "The name of the user, who owns the test, in the Last name, First name format.", ParameterType = "body", DataType = "string", IsRequired = true)]
		public string OwnerName { get; set; }

		[ApiMember(Name = "OwnerUserId", Description = "The ID of the user who owns the test", ParameterType = "body", DataType = "int", IsRequired = true)]
		public int OwnerUserId { get; set; }

		[ApiMember(Name = "Priority", Description = "The test priority. Possible values are based on the choice list", ParameterType = "body", DataType = "string", IsRequired = true)]
		public string Priority { get; set; }

		/// <summary>
		/// TestSteps has no ApiMember attribute, so it gets none of the documentation the other
		/// members carry; each element is a ResponseTestStep with its own Seq.
		/// </summary>
		public ResponseTestStep[] TestSteps { get; set; }

		[ApiMember(Name = "TestType", Description = "Type of the test. Possible values are based on the choice list", ParameterType = "body", DataType = "string", IsRequired = true)]
		public string TestType { get; set; }

		/// <summary>
		/// UpdateUserId pairs with UserName as the last updater's ID and name, and both must be
		/// filled together.
		/// </summary>
		[ApiMember(Name = "UpdateUserId", Description = "The ID of the last user who modified the test", ParameterType = "body", DataType = "int", IsRequired = false)]
		public int UpdateUserId { get; set; }

		[ApiMember(Name = "UserName", Description = "The name of the last user, who updated the test, in the Last name, First name format", ParameterType = "body", DataType = "string", IsRequired = true)]
		public string UserName { get; set; }

		/// <summary>
		/// Version, DefaultHostId and LastEscalationRuleId are nullable, so they can carry null
		/// where the plain int members would show 0.
		/// </summary>
		[ApiMember(Name = "Version", Description = "The version of the test", ParameterType = "body", DataType = "int", IsRequired = false)]
		public int? Version { get; set; }

		[ApiMember(Name = "DefaultHostId", Description = "The ID of the default host", ParameterType = "body", DataType = "int", IsRequired = false)]
		public int? DefaultHostId { get; set; }

		[ApiMember(Name = "DefaultHostName", Description = "The name of the default host", ParameterType = "body", DataType = "string", IsRequired = true)]
		public string DefaultHostName { get; set; }
	}

	/// <summary>
	/// A single step of a test. It implements IAclGroupDto like the test and carries its own
	/// __permissions, so permissions are reported per step as well as per test.
	/// </summary>
	public class ResponseTestStep : IAclGroupDto, IResponseDto
	{
		/// <summary>
		/// The documented name TestStepId differs from the property name Id; Seq, not Id, gives the
		/// step's position within its test.
		/// </summary>
		[ApiMember(Name = "TestStepId", Description = "The unique identifier of the step among other test steps in the Test Library", ParameterType = "body", DataType = "int", IsRequired = true)]
		public int Id { get; set; }

		[ApiMember(Name = "AclPermissions", Description = "Permissions sum of Read, Update, Delete and Add.", ParameterType = "body", DataType = "PermissionsDto", IsRequired = true)]
		public Permissions __permissions { get; set; }

		[ApiMember(Name = "CreateUserId", Description = "The ID of the user who created the step", ParameterType = "body", DataType = "int", IsRequired = true)]
		public int CreateUserId { get; set; }

		[ApiMember(Name = "DateCreated", Description = "The date when the step was created", ParameterType = "body", DataType = "DateTime", IsRequired = true)]
		public DateTime DateCreated { get; set; }

		[ApiMember(Name = "DateUpdated", Description = "The date when the step was last modified", ParameterType = "body", DataType = "DateTime", IsRequired = true)]
		public DateTime DateUpdated { get; set; }

		[ApiMember(Name = "ExpectedResult", Description = "The expected outcome of the actions a tester performs during the step", ParameterType = "body", DataType = "string", IsRequired = true)]
		public string ExpectedResult { get; set; }

		/// <summary>
		/// A plain bool, so an unset value reads false.
		/// </summary>
		[ApiMember(Name = "IsStoppedOnFail", Description = "Specifies whether the test will stop if the step fails", ParameterType = "body", DataType = "bool", IsRequired = true)]
		public bool IsStoppedOnFail { get; set; }

		[ApiMember(Name = "NbrFiles", Description = "The number of files attached to the step", ParameterType = "body", DataType = "int", IsRequired = true)]
		public int NbrFiles { get; set; }

		/// <summary>
		/// Carries the step's position, but the TestSteps array is not sorted by it here, so the
		/// array's order is whatever the response builder produced.
		/// </summary>
		[ApiMember(Name = "Seq", Description = "The ordinal number of the step in the test", ParameterType = "body", DataType = "int", IsRequired = true)]
		public int Seq { get; set; }

		[ApiMember(Name = "Step", Description = "The instructions for a tester to follow during the step", ParameterType = "body", DataType = "string", IsRequired = true)]
		public string Step { get; set; }

		[ApiMember(Name = "StepCriteria", Description = "Additional step data", ParameterType = "body", DataType = "string", IsRequired = true)]
		public string StepCriteria { get; set; }

		[ApiMember(Name = "UpdateUserId", Description = "The ID of the last user who modified the step", ParameterType = "body", DataType = "int", IsRequired = true)]
		public int UpdateUserId { get; set; }

		/// <summary>
		/// CallToTestId, CallToTestTitle and CallToTestParams describe the test this step calls.
		/// This class does not tie them to Type, and CallToTestId stays 0 when unset.
		/// </summary>
		[ApiMember(Name = "CallToTestId", Description = "The ID of the test to call", ParameterType = "body", DataType = "int", IsRequired = true)]
		public int CallToTestId { get; set; }

		[ApiMember(Name = "CallToTestTitle", Description = "The Title of the test to call", ParameterType = "body", DataType = "string", IsRequired = true)]
		public string CallToTestTitle { get; set; }

		[ApiMember(Name = "Type", Description = "The type of the step", ParameterType = "body", DataType = "string", IsRequired = true)]
		public string Type { get; set; }

		/// <summary>
		/// The member's type is TestParamsDto from the TestParams namespace, while the attribute
		/// documents it under the type name TestParamsResponse[]; as an array, it is null when
		/// unset.
		/// </summary>
		[ApiMember(Name = "CallToTestParams", Description = "Represents a dictionary of parameter's values accessed by names", ParameterType = "body", DataType = "TestParamsResponse[]", IsRequired = true)]
		public TestParamsDto[] CallToTestParams { get; set; }
	}
}
