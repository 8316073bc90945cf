/*
 * Carries one test set as returned by the version 1 test set calls, such as the PUT request that
 * names it in IReturn. It holds the stored fields that the PUT request can write. It also holds
 * values the PUT request does not send: creator and updater IDs, display names of users and
 * folder, last-run details, and counts of tests, runs, files, notes and schedules. Every member is
 * a plain auto-property, so the type only carries data. Member descriptions come from Description
 * attributes, and only CustomFields also has ApiMember.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.TestSets.V1
{
	public class ResponseTestSetSingle : ICustomFieldsDto, IProjectSpecificDto, IResponseDto, IIdentifiableDto, IHasFolderDto
	{
		[Description("The unique identifier of the test set")]
		public int Id { get; set; }

		[Description("The ID of the project to which the test set belongs")]
		public int ProjectId { get; set; }

		/// <summary>
		/// Nullable, unlike the request's int FolderId, so the response can report no folder at
		/// all.
		/// </summary>
		[Description("The ID of the folder to which the test set belongs")]
		public int? FolderId { get; set; }

		[Description("The ID of the user who created the test set")]
		public int CreateUserId { get; set; }

		/// <summary>
		/// UpdateUserId pairs with UserName and DateUpdated to describe the last change.
		/// </summary>
		[Description("The ID of the user who modified the test set last")]
		public int UpdateUserId { get; set; }

		[Description("The ID of the user who owns the test set")]
		public int OwnerUserId { get; set; }

		/// <summary>
		/// Uses 0, not null, for an unassigned set, so check for 0 before treating it as a user ID.
		/// </summary>
		[Description("The ID of the user to whom the test set is assigned. 0 if the test set is not assigned to anyone")]
		public int AssigneeUserId { get; set; }

		[Description("The title (name) of the test set")]
		public string Title { get; set; }

		/// <summary>
		/// A plain bool, so unlike the request's bool? IsActive it cannot be null in a response.
		/// </summary>
		[Description("Specifies whether the test set is active")]
		public bool IsActive { get; set; }

		[Description("Specifies whether the tests in the test set will run in sequence")]
		public bool IsSequential { get; set; }

		[Description("The status of the test set. Possible values are based on the choice list")]
		public string StatusCode { get; set; }

		[Description("The test set priority. Possible values are based on the choice list")]
		public string PriorityCode { get; set; }

		[Description("Specifies how the test set will run. Possible values are based on the choice list")]
		public string ExecutionType { get; set; }

		[Description("The test set description")]
		public string Description { get; set; }

		[Description("The date when the test set was created")]
		public DateTime DateCreated { get; set; }

		[Description("The date when the test set was last modified")]
		public DateTime DateUpdated { get; set; }

		[Description("The name of the folder to which the test set belongs")]
		public string FolderName { get; set; }

		/// <summary>
		/// Name fields use the "Last name, First name" form: a user with first name A and last name
		/// B shows as "B, A".
		/// </summary>
		[Description("The name of the user to whom the test set is assigned, in the Last name, First name format")]
		public string AssignedToName { get; set; }

		/// <summary>
		/// Despite its name, UserName holds the last updater's display name, matching UpdateUserId.
		/// </summary>
		[Description("The name of the user who updated the test set last, in the Last name, First name format")]
		public string UserName { get; set; }

		[Description("The name of the user who owns the test set, in the Last name, First name format")]
		public string OwnerName { get; set; }

		/// <summary>
		/// Number of tests in the set, the entries that the TestSetItems routes list and address by
		/// Seq.
		/// </summary>
		[Description("The number of tests the test set has")]
		public int NbrTests { get; set; }

		[Description("The status of the last test set run")]
		public string LastRunStatus { get; set; }

		/// <summary>
		/// Non-nullable, so this member always carries some DateTime value.
		/// </summary>
		[Description("The date when the test set ran last")]
		public DateTime LastRunDate { get; set; }

		[Description("The ID of the user who ran the test set last")]
		public int LastRunByUserId { get; set; }

		[Description("The name of the user who ran the test set last, in the Last name, First name format")]
		public string LastRunByUserName { get; set; }

		[Description("The number of times the test set ran")]
		public int NbrTimesRun { get; set; }

		/// <summary>
		/// AvgRunTime and AvgRunTimeFormated give the same average in two forms: 3725 seconds
		/// corresponds to 01:02:05, that is 1 h, 2 min and 5 s.
		/// </summary>
		[Description("The test set's average run time, in seconds")]
		public int AvgRunTime { get; set; }

		[Description("The test set's average run time, in the hh:mm:ss format")]
		public string AvgRunTimeFormated { get; set; }

		[Description("The number of files attached to the test set")]
		public int NbrFiles { get; set; }

		[Description("The number of notes attached to the test set")]
		public int NbrNotes { get; set; }

		[Description("The ID of the last release for which the test set ran")]
		public int LastRunReleaseId { get; set; }

		[Description("The name of the last release for which the test set ran")]
		public string LastRunReleaseName { get; set; }

		/// <summary>
		/// The configuration ID and name describe the last run, like the release fields above.
		/// </summary>
		[Description("The ID of the configuration for which the test set ran")]
		public int LastRunTestConfigId { get; set; }

		[Description("The name of the configuration for which the test set ran")]
		public string LastRunTestConfigName { get; set; }

		[Description("Specifies whether the test set can run")]
		public bool AllowRun { get; set; }

		[Description("The number of schedules attached to the test set")]
		public int NbrSchedules { get; set; }

		/// <summary>
		/// The Est and Act fields mirror the PUT request's plan and history fields by name and
		/// type.
		/// </summary>
		[Description("Estimated start date for runing of the test set")]
		public DateTime EstStart { get; set; }

		[Description("Estimated finish date for the test set runing")]
		public DateTime EstFinish { get; set; }

		[Description("Estimated hours to runing of the test set")]
		public float EstHrs { get; set; }

		[Description("Estimated remaining hours for the test set runing")]
		public float EstHrsRemaining { get; set; }

		[Description("Actual start date for the test set runing")]
		public DateTime ActStart { get; set; }

		[Description("Actual date when the runing of the test set was finished")]
		public DateTime ActFinish { get; set; }

		[Description("Actual hours spent runing of the test set")]
		public float ActHrs { get; set; }

		/// <summary>
		/// A whole percent, with the same int type as in the request.
		/// </summary>
		[Description("Percentage complete of the test set runing")]
		public int PctComplete { get; set; }

		/// <summary>
		/// OriginalId and ImportId are import bookkeeping, echoed with the same names and types as
		/// in the PUT request.
		/// </summary>
		[Description("For importing: to retain the original key that was imported")]
		public int OriginalId { get; set; }

		[Description("For importing: the import batch number")]
		public int ImportId { get; set; }

		/// <summary>
		/// The only member with an ApiMember attribute, documenting it as an optional body array.
		/// The CustomFields attribute marks it the same way as the request's CustomFields.
		/// </summary>
		[ApiMember(Name = "CustomFields", Description = "An array of objects that describe the test's custom fields and their values", ParameterType = "body",
			DataType = "Array", IsRequired = false)]
		[CustomFields]
		public IEnumerable<CustomField> CustomFields { get; set; }
	}
}
