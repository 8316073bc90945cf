/*
 * Gives each field name its product spelling. A fixed list of names is indexed by lower case once,
 * when the class is first used. Spelled looks an incoming name up in that index, falls back to a
 * Custom-plus-number pattern, and otherwise returns the name as given. Code that reads recordset
 * field names can pass lower-cased names through Spelled to get the spelling the product objects
 * expect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace lormeTro
{
	/// <summary>The product's field names as the classic recordsets spelled them (PostgreSQL hands every name back in
	/// lower case): a field of a recordset carries the name that the product's objects use for it.</summary>
	internal static class FieldNames
	{
		/// <summary>
		/// Names are separated by commas alone: Split does not trim, so a space after a comma would
		/// become part of the name and its lookup would miss. Entries must differ when case is
		/// ignored, because two that lower to the same text make ToDictionary throw, and the class
		/// then fails on first use with a TypeInitializationException. The lookup does not depend
		/// on the sort order. CustomFieldName1 to CustomFieldName90 are listed one by one, because
		/// the pattern in Spelled only covers Custom followed by digits. The entry count stays
		/// lower case, so that is the spelling returned for it.
		/// </summary>
		private const string Classic =
			"ActCostExt,ActCostInt,ActFinish,ActHrs,ActPctComplete,ActStart,ActualCost,ActualHrs,ActualResult,ActualResults," +
			"ADSearchValue,AllowGrouping,AppCode,AssignedToName,AssigneeUserId,Attachment,AttachmentForUpdate,AttachmentId," +
			"AttachmentTypeCode,Audit,AuthenticationData,Author,AutomationHost,AutomationHostId,AutomationHostName,AutomationId," +
			"AutomationRun,AutomationRunId,AutomationSchedule,AutomationScheduleId,AutomationScriptUNC,AutomationSetting," +
			"AutomationTestItem,AutomationTestItemId,AutomationTestParentId,AutomationType,AvgRunTime,AvgRunTimeFormated," +
			"BasedOnGridId,BeginDateTime,BugForUpdate,BugId,BusinessRule,CanAdd,CanDelete,CanRead,CanUpdate,CCExpireDate,CCNbr," +
			"CellPhone,ChangeListFileId,ChangeListId,ChildFullPath,ClosedBy,ClosedByName,Code,ColCaption,ColDataType," +
			"ColDescription,ColName,ColNbr,ColNbrQuickEdit,ColWidth,Comment,Comments,CompanyName,ConfigId,ConfigurationName," +
			"ContactForUpdate,ContactId,ContactPerson,ContactType,count,CreateUserId,Custom,CustomField,CustomFieldName1," +
			"CustomFieldName10,CustomFieldName11,CustomFieldName12,CustomFieldName13,CustomFieldName14,CustomFieldName15," +
			"CustomFieldName16,CustomFieldName17,CustomFieldName18,CustomFieldName19,CustomFieldName2,CustomFieldName20," +
			"CustomFieldName21,CustomFieldName22,CustomFieldName23,CustomFieldName24,CustomFieldName25,CustomFieldName26," +
			"CustomFieldName27,CustomFieldName28,CustomFieldName29,CustomFieldName3,CustomFieldName30,CustomFieldName31," +
			"CustomFieldName32,CustomFieldName33,CustomFieldName34,CustomFieldName35,CustomFieldName36,CustomFieldName37," +
			"CustomFieldName38,CustomFieldName39,CustomFieldName4,CustomFieldName40,CustomFieldName41,CustomFieldName42," +
			"CustomFieldName43,CustomFieldName44,CustomFieldName45,CustomFieldName46,CustomFieldName47,CustomFieldName48," +
			"CustomFieldName49,CustomFieldName5,CustomFieldName50,CustomFieldName51,CustomFieldName52,CustomFieldName53," +
			"CustomFieldName54,CustomFieldName55,CustomFieldName56,CustomFieldName57,CustomFieldName58,CustomFieldName59," +
			"CustomFieldName6,CustomFieldName60,CustomFieldName61,CustomFieldName62,CustomFieldName63,CustomFieldName64," +
			"CustomFieldName65,CustomFieldName66,CustomFieldName67,CustomFieldName68,CustomFieldName69,CustomFieldName7," +
			"CustomFieldName70,CustomFieldName71,CustomFieldName72,CustomFieldName73,CustomFieldName74,CustomFieldName75," +
			"CustomFieldName76,CustomFieldName77,CustomFieldName78,CustomFieldName79,CustomFieldName8,CustomFieldName80," +
			"CustomFieldName81,CustomFieldName82,CustomFieldName83,CustomFieldName84,CustomFieldName85,CustomFieldName86," +
			"CustomFieldName87,CustomFieldName88,CustomFieldName89,CustomFieldName9,CustomFieldName90,CustomFieldNames," +
			"CustomFieldNbr,CustomFields,DataType,Date1stContact,DateBegin,DateCallBack,DateClosed,DateCreated,DateDue,DateEnd," +
			"DateFinished,DateLastEscalated,DateLastExecuted,DateLocked,DateOpened,DateOtherReminder,DateResolved,DateStarted," +
			"DateUpdated,DaysRun,DbConnection,DbLog,DefaultTestCaseStatusCode,DefaultValue,DeptId,DeptName,Description," +
			"DisplayWidthPx,Domain,DropDownSQL,DurationInSecs,Email,EndDateTime,EndTime,EntityCode,ErrNumber,ErrSource,EstCost," +
			"EstCostExt,EstCostInt,EstFinish,EstFinishDate,EstHrs,EstHrsRemaining,EstStart,EstStartDate,EventType,ExecutionType," +
			"ExpectedResult,ExpectedResults,Fax,FieldName,FieldSize,FieldType,FileFormatCode,FileId,FileName,FileNameZipped," +
			"FilePath,FirstMeetingTaskId,FirstName,FirstRecurTaskId,FKId,Folder,FolderId,FolderName,FormName,Formula," +
			"FullFolderName,FullPath,FullReleaseName,FullTestName,FunctionalAreaCode,FunctionalSpecForUpdate,FunctionalSpecId," +
			"FunctSpecId,FunctSpecTitle,Grid,GridId,GridName,Grouping,HomePhone,HostId,HostName,HostTitle,HowFoundCode,Id," +
			"ImportId,Indent,IpAddress,IsActive,IsADAccount,IsAutoAdjustEstDates,IsBillable,IsBillingExempt,IsColLocked," +
			"IsColVisible,IsColVisibleQuickEdit,IsDetailedLinkVisible,IsEstFinishOverriden,IsExpanded,IsFieldBasedChoiceList," +
			"IsInternalUseOnly,IsMeeting,IsOnActivityRpt,IsParent,IsPublic,IsRecurring,IsRequired,IsSecurityAdmin,IsSequential," +
			"IsStoppedOnFail,IssueCode,IsVersion,Keywords,LastEscalationRule,LastEscalationRuleId,LastName,LastRunByName," +
			"LastRunByUserId,LastRunByUserName,LastRunDate,LastRunStatus,LastRunTestSet,LastRunTestSetTitle,LinkedEntityCode," +
			"LinkedFKId,LinkedItem,LinkedItemCode,LinkedItemId,LinkedItemTitle,LinkId,LinkType,ListOfValues,ListTypeCode," +
			"LocalDate,LockedBy,LockId,Locks,LoginInfo,LookUp,MaxValue,MI,MinValue,MLSId,ModuleCode,Name,NbrAwaitingRun," +
			"NbrBlocked,NbrBuilds,NbrDefects,NbrEscalations,NbrEvents,NbrFailed,NbrFailStatus,NbrFiles,NbrFilesNotSecured," +
			"NbrIterations,NbrNotes,NbrPassed,NbrPassStatus,NbrProjectPlans,NbrProjectPlanTasks,NbrQuickTasks,NbrRequirements," +
			"NbrSteps,NbrTasks,NbrTestCases,NbrTests,NbrTestSets,NbrTimesRun,NewValue,Notes,NotesDescription,NotesForUpdate," +
			"NotesId,NotesTypeCode,OffsetInSecs,OldValue,OpenedBy,OpenedByCompany,OpenedByEmail,OpenedByName,OriginalId," +
			"OriginCode,OtherPhone,OtherReminderEmails,OutlookId,OwnerName,OwnerUserId,OwnerUserName,Pager,ParentFilePath," +
			"ParentFullPath,ParentId,ParentName,ParentSeqNum,PassCode,Password,Path,PctComplete,PerfLog,PersonName,PPResource," +
			"PPTask,PredNum,Preference,PrimaryAddress,PrimaryDeptId,Priority,PriorityCode,Project,ProjectedVarianceHrs," +
			"ProjectedVariancePct,ProjectPlan,ProjectPlanTaskForUpdate,Projects,ProjectTaskForUpdate,ProjId,ProjIds,ProjName," +
			"ProjPlanId,ProjPlanName,PsColTypes,QuickEditSection,ReleaseId,ReleaseName,ReleaseType,RequestedBy,Resolution," +
			"ResolutionCode,ResolvedBy,ResolvedByName,Resources,Revision,RowHeight,RunASAP,RunByUserId,RunByUserName,RunTime," +
			"RunTimeFormated,ScheduledEventId,SCMChangeList,SCMChangeListFile,SCMChangeListFileForUpdate,SCMChangeListFiles," +
			"SCMChangeListForUpdate,ScriptDirectory,ScriptName,ScriptSourceId,SecurityGroup,Seq,SeqNum,Sequence,ServerLocalTime," +
			"ServerProperty,ServerUTCTime,SeverityCode,ShowTimeAs,SoftwareVersionCode,SortOrder,StandardRate,StartTime,Status," +
			"StatusCode,Step,Steps,StepsToRepro,SubGrouping,SuitePath,Task,TaskDuration,TaskId,TaskName,Tasks,TaskTypeCode," +
			"TaskUnits,TestCaseForUpdate,TestCaseId,TestConfigId,TestConfigurationForUpdate,TestCreateUserId,TestDateCreated," +
			"TestDateUpdated,TestForUpdate,TestHost,TestHostId,TestId,TestIsActive,TestName,TestRun,TestRunForUpdate,TestRunId," +
			"TestRunItem,TestRunItemId,TestRunResult,TestRunResultId,TestSchedule,TestScheduleId,TestSetCase,TestSetForUpdate," +
			"TestSetId,TestSetItem,TestSetItemForUpdate,TestSetItemId,TestSetName,TestSetTitle,TestStep,TestStepForUpdate," +
			"TestStepId,TestType,TestUpdateUserId,TimeRun,TimeZone,TimeZoneCode,Title,TraceabilityLink,TraceabilityLinkForUpdate," +
			"Type,TypeCode,UpdateUserId,User,UserForUpdate,UserId,UserName,UTCDate,Value,Values,Version,WebServicePassword," +
			"Website,Work,WorkPhone";

		/// <summary>
		/// Maps each lower-cased name to its listed form, for example automationhostid to
		/// AutomationHostId. ToLowerInvariant keeps the keys the same under every culture.
		/// </summary>
		private static readonly Dictionary<string, string> ByLower = Classic.Split(',').ToDictionary(n => n.ToLowerInvariant(), n => n);

		/// <summary>
		/// Returns the listed spelling for any casing of a listed name, so AUTOMATIONHOSTID and
		/// automationhostid both give AutomationHostId. A null name throws NullReferenceException.
		/// </summary>
		public static string Spelled(string name)
		{
			string classic;
			// The list is tried first, so a listed name never reaches the Custom pattern. Custom
			// on its own is listed and comes back as Custom.
			if (ByLower.TryGetValue(name.ToLowerInvariant(), out classic))
				return classic;
			// The whole name must be custom followed by digits, in any case. custom12 and CUSTOM12
			// both give Custom12, custom07 keeps its zero as Custom07, and custom12a or
			// customfield12 fall through.
			var custom = Regex.Match(name, "^custom([0-9]+)$", RegexOptions.IgnoreCase);
			// A name that matches neither the list nor the pattern comes back unchanged, in
			// whatever case it arrived.
			return custom.Success ? "Custom" + custom.Groups[1].Value : name;
		}
	}
}
