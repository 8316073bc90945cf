/*
 * Keeps the batch jobs' log texts as constants, with one nested static class per job plus Common.
 * Most are composite format strings: each {n} takes the argument at index n. A placeholder index
 * at or past the argument count throws FormatException, while skipped or extra arguments are
 * ignored. Several JobStarted texts skip indices, so a caller must still pass enough arguments to
 * reach the highest one. The argument order each text expects follows its labels, which do not
 * always follow the job method's parameter list.
 */
using System;
using System.Linq;

namespace BatchJobs
{
	/// <summary>
	/// The nested classes only group the texts; a text is reached as LogMessages.Job.Name, for
	/// example LogMessages.Common.FoundAlerts.
	/// </summary>
	internal static class LogMessages
	{
		internal static class Common
		{
			internal const string CancellationRequested = "The operation was stopped by the user or due to a timeout.";
			internal const string StoredProcExecuting = "Executing the '{0}' procedure...";
			internal const string ParameterFromRegistry = "The value of the {0} parameter in the registry: {1}.";
			internal const string SendingEmailTo = "Sending an email to {0}.";
			/// <summary>
			/// The placeholders are out of textual order: argument 0 is the recipient and argument
			/// 1 the subject, so Format(text, "ops", "Hi") gives "Sending an email message with the
			/// subject 'Hi' to ops."
			/// </summary>
			internal const string SendingEmailToWithSubject = "Sending an email message with the subject '{1}' to {0}.";
			internal const string FoundAlerts = "{0} alerts found.";
			/// <summary>
			/// Takes three arguments, a position, a total and a label: 3, 10, "x" gives "Processing
			/// email: 3 of 10 messages (x)".
			/// </summary>
			internal const string ProcessingCurrentEmail = "Processing email: {0} of {1} messages ({2})";
			/// <summary>
			/// Takes the sent count and then the total, e.g. 4, 10 gives "Sent 4 of 10 email
			/// messages."
			/// </summary>
			internal const string SentCurrentEmail = "Sent {0} of {1} email messages.";
			internal const string CompletedSuccessfully = "Completed successfully.";
			internal const string ProjectNotFound = "No project with the ID {0} was found.";
			internal const string ContextAllowedProjectsNotNull = "The AllowedProjects field must contain a value.";
			/// <summary>
			/// The text already wraps the project in quotes, so the argument should be the bare
			/// name.
			/// </summary>
			internal const string NoAccessToProject = "You do not have access to the project '{0}'.";
			internal const string EmailFromNotSpecified = "The EmailFrom value is not specified.";
			internal const string WrongRecipientsFormat = "Wrong format of recipients' email addresses. Multiple email addresses must be separated by semicolons (;).";
			/// <summary>
			/// Has no placeholder and ends in a colon and a space, so any reason has to be appended
			/// to it rather than formatted in.
			/// </summary>
			internal const string CannotSendEmail = "The email cannot be sent: ";
		}

		internal static class DailyOverdueItemsReport
		{
			/// <summary>
			/// Uses indices 0, 2, 3, 5 and 6 only, so the call needs at least seven arguments. When
			/// they are passed in RunDailyOverdueItemsReport order after the token, index 1 is the
			/// connection string and index 4 the password, and both stay out of the text.
			/// </summary>
			internal const string JobStarted = @"The DailyOverdueItemsReport job has started. AppCode: '{0}', SmtpServer: '{2}', UserName: '{3}', EmailSendFrom: '{5}', EmailDevSendTo: '{6}'.";
			internal const string ProcessingApp = @" The service has started. AppCode: {0}, AppName: {1}.";
		}

		internal static class DailyStatistics
		{
			internal const string JobStarted = @" The CreateDailyStatistics job has started. AppCode: {0}.";
		}

		internal static class DailyWeeklySummaryReports
		{
			/// <summary>
			/// Has the same index layout as the overdue report's JobStarted, which matches the
			/// RunSummaryReport parameters after the token and again leaves out indices 1 and 4.
			/// </summary>
			internal const string JobStarted = @"The DailyWeeklySummaryReports job has started. AppCode: '{0}', SmtpServer: '{2}', UserName: '{3}', EmailSendFrom: '{5}', EmailDevSendTo: '{6}'.";
			/// <summary>
			/// Takes the weekly flag; a bool formats as True or False, so true gives "IsWeekly is
			/// True."
			/// </summary>
			internal const string IsWeeklyReport = "IsWeekly is {0}.";
			/// <summary>
			/// Takes five arguments in label order; the text adds no unit to EmailSize.
			/// </summary>
			internal const string CurrentAlertParams = "AppCode: {0}, DeptId: {1}, FullName: {2}, Email: {3}, EmailSize: {4}.";
		}

		internal static class DeleteOldEmailBatches
		{
			/// <summary>
			/// Argument 1 is the age limit in months; with the interface default it reads
			/// "OldestThanInMonths: 6."
			/// </summary>
			internal const string JobStarted = "The DeleteOldEmailBatches job has started. AppCode: {0}, OldestThanInMonths: {1}.";
		}

		internal static class DeleteTempFiles
		{
			/// <summary>
			/// Argument 1 is the age limit in hours, which is 1 when DeleteTempFiles is called with
			/// its default.
			/// </summary>
			internal const string JobStarted = "The DeleteTempFiles job has started. AppCode: {0}, OldestThanInHours: {1}.";
			internal const string FEDirKeyNotFound = "The FEDir key was not found.";
			/// <summary>
			/// Takes the file name and its age in hours, e.g. "a.tmp", 3 gives "Deleting the file
			/// 'a.tmp' because it was created 3 hours ago."
			/// </summary>
			internal const string DeletingOldTempFile = "Deleting the file '{0}' because it was created {1} hours ago.";
			/// <summary>
			/// Takes the folder, the processed count and the removed count as separate values, e.g.
			/// 10 processed and 4 removed.
			/// </summary>
			internal const string NumberOfFilesProcessed = "Folder: '{0}'. Total files processed: {1}. Total files removed: {2}.";
		}

		internal static class EmailBackups
		{
			/// <summary>
			/// Uses indices 0, 1, 2, 4, 5 and 6, so seven arguments are needed and index 3 is
			/// ignored. Here index 1 is the SMTP server, so the expected order is the EmailBackups
			/// parameters without the connection string: app code, server, user name, password
			/// (unused), sender, developer recipient, backup address.
			/// </summary>
			internal const string JobStarted = "The EmailBackups job has started. AppCode: {0}, SMTPServer: {1}, Username: {2}, EmailSendFrom: {4}, EmailDevSendTo: {5} and BackupEmail: {6}.";
			internal const string FoundEmailBackups = "{0} email backups to process were found.";
			/// <summary>
			/// Takes five arguments: position, total, app code, department ID and frequency, e.g.
			/// 1, 4, … gives "Processing a backup [1 of 4]. …".
			/// </summary>
			internal const string ProcessingBackup = "Processing a backup [{0} of {1}]. AppCode: {2}, DeptId: {3}, Frequency: {4}.";
			internal const string ImpossibleToCopyNonExistingFile = "The file '{0}' was not copied because it does not exist.";
			internal const string NumberOfEmailsToSend = "Emails to send: {0}.";
			internal const string CompanyNameNotFound = "The company name was not found.";
			internal const string ClientHasNoEmailAddresses = @"The customer subscribed to emails, but did not specify any email address. AppCode: {0}, DeptId: {1}.";
			/// <summary>
			/// Takes the app code, the department ID and the frequency that did not match today.
			/// </summary>
			internal const string SkipBackupToday = "Skipping this backup, because it is not planned for today. AppCode: {0}, DeptId: {1}, Frequency: {2}.";
			internal const string BackupParams = "FormName: {0}, DeptId: {1}.";
			internal const string FieldsInformationNotFound = "No information about the fields of the {0} entity was found.";
			internal const string Exiting = "Exiting.";
			internal const string CreatingDirectory = "Creating the directory {0}.";
			internal const string TableRetunedRows = "The {0} table returned {1} rows.";
			internal const string WritingToFile = "Writing data to the file {0}.";
			internal const string DeleteExtistingFile = "Overwriting the existing file: {0}.";
			internal const string ZippingParams = "DeptId: {0}, Number of file names in list: {1}.";
			internal const string ZippingFiles = "Adding {0} files to the '{1}' archive.";
			/// <summary>
			/// {0} is followed directly by EmailBackupPub with no separator, so the text reads as a
			/// path only when the argument ends in one: D:\Data\ gives D:\Data\EmailBackupPub.
			/// </summary>
			internal const string EmailBackupPubNotExist = @"The directory '{0}EmailBackupPub' does not exist. Creating the directory.";
			internal const string CopyingFile = "Copying the file {0} to {1}.";
			internal const string DeletingFile = "Deleting the file {0}.";
			/// <summary>
			/// Takes the department and the earlier processing time; a DateTime argument prints in
			/// the current culture's default format unless the caller formats it first.
			/// </summary>
			internal const string BackupWasAlreadyProcessed = "The backup for department '{0}' was skipped because it was already processed at '{1}'.";
		}

		internal static class EscalationRulesExecutor
		{
			/// <summary>
			/// Uses indices 0, 2, 3, 4, 5, 6 and 8, so nine arguments are needed. In
			/// RunEscalationRulesExecutor order after the token, index 1 is the connection string
			/// and index 7 the SMTP password, and both are left out; appServerName would be index 9
			/// and is not in the text.
			/// </summary>
			internal const string JobStarted = @"The EscalationRulesExecutor job has started. AppCode: '{0}', SmtpServer: '{2}', SmtpSendFrom: '{3}', SmtpSendToOnly: '{4}', SmtpSendEmails: '{5}', SmtpUsername: '{6}', SmtpTimeout: '{8}'.";
			internal const string ProcessingAppCode = @"Processing AppCode: '{0}'.";
			/// <summary>
			/// The flag reaches the job as the string smtpSendEmails, while
			/// INotifyManager.SendEmails is a bool, so this reports a value that could not be
			/// turned into that flag.
			/// </summary>
			internal const string UnableToParseSendEmailsFlag = @"Unable to parse '{0}' from the 'sendEmails' parameter.";
			internal const string NumberOfLoadedRules = @"{0} escalation rules to process have been loaded.";
			/// <summary>
			/// Takes four arguments: position, total, rule ID and title; 2, 5, 17, "Late" gives
			/// "Processing the rule [2 of 5]. RuleId: 17, Title: 'Late'."
			/// </summary>
			internal const string ProcessingRule = @"Processing the rule [{0} of {1}]. RuleId: {2}, Title: '{3}'.";
			internal const string RuleSkippedWrongEntityCode = @"The rule with the ID {0} was skipped because it has a wrong entity code ({1}).";
			internal const string RuleSkippedNonWorkingDay = @"The rule with the ID {0} was skipped, because today is a non-working day.";
			internal const string ExecutingRule = @"Executing the escalation rule with the ID {0}.";
			internal const string NoItemsToProcessInRule = @"The rule with the ID {0} doesn't have any items to process.";
			internal const string NumberOfItemsToProcess = @"{0} items to process for the rule with the ID {1}.";
			internal const string NotifyingSkippedNonWorkingDay = @"Notifying was skipped. Today is a non-working day.";
			internal const string ProcessingNextItem = @"Processing the next item. ID: {0}, title: '{1}', entity code: '{2}'.";
			internal const string ItemUpdated = @"The item has been updated.";
			internal const string ItemNotUpdated = @"The item has not been updated.";
			/// <summary>
			/// Argument 0 is the number of failed items, e.g. 3 gives "Escalation of the 3 items
			/// failed. Sending an error report."
			/// </summary>
			internal const string EscalationFailed = @"Escalation of the {0} items failed. Sending an error report.";
			/// <summary>
			/// Takes the item count and the elapsed seconds; the text does no rounding, so a value
			/// such as 12.3456 prints in full unless the caller rounds it.
			/// </summary>
			internal const string ItemsProcessed = @"Processed {0} items for {1} sec.";
			internal const string GettingItemsForRule = @"Getting items for the rule with the ID {0}.";
			/// <summary>
			/// {0} appears twice, between the sentences, so one value serves as the separator;
			/// passing Environment.NewLine puts the exception message ({1}) and the SQL command
			/// ({2}) on their own lines.
			/// </summary>
			internal const string UnableGetDataFromDB = "Unable to get data from the database. {0}Exception message: '{1}'. {0}SQL command: {2}.";
			internal const string NoActionsInEscalationRule = @"The escalation rule does not contain any actions.";
			internal const string FieldUpdated = @"The field '{0}' has been updated. EntityCode: {1}, RuleId: {2}.";
			/// <summary>
			/// Takes the field name, the new value and the old value, in that order.
			/// </summary>
			internal const string FieldNotUpdated = @"The field '{0}' has not been updated. Value: '{1}', Old value: '{2}'.";
			/// <summary>
			/// Takes the raw value and then the target type name.
			/// </summary>
			internal const string UnableConvertToType = @"Unable to convert the value '{0}' to a value of the '{1}' type.";
			/// <summary>
			/// Takes the type name and then the missing property name.
			/// </summary>
			internal const string NoPropertyInType = @"The object of the '{0}' type does not contain the property '{1}'.";
			internal const string NoEmailsForNotifying = @"Unable to send a notification, because no email addresses are specified in the rule with the ID {0}.";
			internal const string EmailSubjectEmpty = @"The Subject field is empty. The notification will not be sent.";
			internal const string SendingEmailsFrom = @"Sending emails from {0} with the subject '{1}'.";
			internal const string NotificationSent = @"The notification email has been sent.";
		}

		internal static class ProcessTestSchedules
		{
			internal const string JobStarted = "The ProcessTestSchedules job has started. AppCode: {0}.";
			internal const string NumberOfTestSchedules = "Test schedules to process: {0}.";
			/// <summary>
			/// Takes four arguments in label order: schedule ID, host ID, update user ID and
			/// agents.
			/// </summary>
			internal const string ProcessingTestSchedule = "Processing the test schedule with the ID {0}. HostId: {1}, UpdateUserId: {2}, Agents: {3}.";
			internal const string HostNotActive = "The test schedule with the ID {0} cannot be processed because the host is not active. HostId: {1}, UpdateUserId: {2}.";
			/// <summary>
			/// Takes three arguments, schedule ID, host ID and update user ID;
			/// UIMessages.ProcessTestSchedules.TestScheduleSkipped carries the same meaning without
			/// IDs.
			/// </summary>
			internal const string TestScheduleSkipped = "Processing of linked items has been skipped, because one of the previously added test runs was not finished. ScheduleId: {0}, HostId: {1}, UpdateUserId: {2}.";
			internal const string FoundLinkedItems = " {0} linked items were found for the test schedule with the ID {1}.";
			internal const string ProcessingLinkedItem = @"Processing the linked item with the ID: {0}, EntityCode: {1}, FKId: {2}, ProjId: {3}.";
			internal const string LinkedItemsNotFound = @"No linked items were found for the test schedule with the ID {0}. HostId: {1}, UpdateUserId: {2}.";
			/// <summary>
			/// Takes eight arguments, indices 0 to 7, in label order from TestSetId to ScheduleId.
			/// </summary>
			internal const string CreatingTestRun = @"Creating a new test run with the following parameters: TestSetId: {0}, ConfigID: {1}, ReleaseId: {2}, ProjId: {3}, UpdateUserId: {4}, TestId: {5}, HostId: {6}, ScheduleId: {7}.";
			internal const string UpdatingTestRunAgent = "Updating the test run agent. RunId: {0}, Agents: {1}.";
			/// <summary>
			/// Has no placeholder and names the stored procedure whose null RunID it reports.
			/// </summary>
			internal const string UnknownErrorInAddTestRunsProcedure = "Unknown error in sp_Add_TestRuns. The test run was not created (the returned RunID is null).";
		}

		internal static class RemoveDeletedItems
		{
			/// <summary>
			/// Argument 0 is the month limit; with the IRemoveDeletedItems default of 1 it reads
			/// "deleted 1 month(s) ago and earlier".
			/// </summary>
			internal const string RemoveOlderThanMonths = "Removing the items that were deleted {0} month(s) ago and earlier.";
			internal const string RemoveDeletedDefects = "Removing items from the BugsDeleted table.";
			internal const string RemoveDeletedRequirements = "Removing items from the FunctionalSpecsDeleted table.";
			internal const string FoundItems = "{0} items have been found.";
			/// <summary>
			/// Argument 0 is a label for the kind of item and argument 1 its ID, e.g. "item", 42
			/// gives "Removing the item with the ID 42 …".
			/// </summary>
			internal const string RemoveItemWithId = @"Removing the {0} with the ID {1} and the corresponding records from the History table.";
			/// <summary>
			/// Uses the same two-argument layout as RemoveItemWithId, a kind label and then an ID,
			/// as do the next two texts.
			/// </summary>
			internal const string RemoveDeletedNotes = "{0} ID: {1}. Removing notes from the NotesDeleted table and the corresponding data from the NotesHistory table.";
			internal const string RemoveDeleteAttachments = "{0} ID: {1}. Removing file attachments from the AttachmentsDeleted table and the corresponding data from the AttachmentsHistory table.";
			internal const string RemoveDeletedCustomFieldValues = "{0} ID: {1}. Removing custom field values from the CustomFieldValuesDeleted table and the corresponding data from the CustomFieldValuesHistory table.";
			internal const string ErrorWhileRemoving = "An error occurred while removing the deleted item.";
			internal const string CannotFindDeleteAction = "Unable to find information about deletion of an item with the ID {0} in the History table.";
			internal const string RemovedItemsCount = "{0} items have been removed.";
		}

		internal static class RemoveOldData
		{
			/// <summary>
			/// Argument 0 is the day limit passed to IRemoveOldData.Start, which has no default,
			/// e.g. 30 gives "created 30 day(s) ago and earlier".
			/// </summary>
			internal const string RemoveStatsDailyOlderThanDays = "Removing the StatsDaily items that were created {0} day(s) ago and earlier.";
			internal const string RemoveStatsDailyStart = "Removing {0} items from the StatsDaily table.";
			internal const string ErrorWhileRemovingStatsDaily = "An error occurred while removing the StatsDaily item.";
			internal const string RemoveEmailBatchesOlderThanDays = "Removing the EmailBatches items that were created {0} day(s) ago and earlier.";
			internal const string RemoveEmailBatchesStart = "Removing {0} items from the EmailBatches table.";
			internal const string ErrorWhileRemovingEmailBatches = "An error occurred while removing the EmailBatches item.";
			internal const string RemoveDbLogsOlderThanDays = "Removing the DbLogs items that were created {0} day(s) ago and earlier.";
			internal const string RemoveDbLogsStart = "Removing {0} items from the DbLogs table.";
			internal const string ErrorWhileRemovingDbLogs = "An error occurred while removing the DbLogs item.";
			internal const string RemovedItemsCount = "{0} items have been removed.";
			/// <summary>
			/// Argument 0 is a number of seconds.
			/// </summary>
			internal const string WaitingSomeTime = "Wait for {0} seconds.";
		}

		internal static class ReportScheduler
		{
			/// <summary>
			/// Uses indices 0, 1, 2, 4 and 5, so six arguments are needed and index 3 is ignored.
			/// The labels expect app code, server, user name, an unused slot, sender and developer
			/// recipient, which is the RunReports parameter order without the connection string.
			/// </summary>
			internal const string JobStarted = "The RunReports (ReportScheduler) job has started. AppCode: {0}, SMTPServer: {1}, Username: {2}, EmailSendFrom: {4} and EmailDevSendTo: {5}.";
			internal const string NoReportsFound = "No reports found. Exiting.";
			internal const string FoundReports = "{0} reports to be processed were found.";
			internal const string ReportIdsToRun = "The IDs of the reports to run: {0}.";
			/// <summary>
			/// Pairs with SecondRunProcedure: this text takes only the report ID list, while the
			/// second-run text takes the department, the app code and the report list.
			/// </summary>
			internal const string FirstCallUpdatingStatuses = "The first start of the service. Updating report statuses. Report IDs: {0}.";
			internal const string SecondRunProcedure = @"Second run. DeptId: {0}. AppCode: {1}. Reports to process: {2}.";
			internal const string ProcessingReport = "Processing the report '{0}' with the ID {1}.";
			internal const string AllowedRunTimeExceeded = " The run time has exceeded the allowed time limit. Exiting.";
			internal const string ReportPath = "The path to the report: {0}.";
			internal const string ReportWillBeEmailed = "The report '{0}' will be emailed to {1}.";
			internal const string DbConnectionStringIsNull = @"No parameters for connecting to the database are specified. The following parameters will be used: {0}.";
			internal const string ReportRunnigError = "An error occurred when attempting to run the report {0}.";
			/// <summary>
			/// Takes three arguments: the report name, a second detail shown in brackets, and the
			/// parameters.
			/// </summary>
			internal const string ReportOpened = @"The report '{0}' ({1}) has been opened. Processing the parameters ({2}).";
			internal const string NumberOfTablesInBaseReport = "The number of tables in the initial report: {0}.";
			internal const string ExportingToPDF = "Exporting the report to a PDF file...";
			internal const string PDFFileName = "The name of the PDF file: {0}.";
			/// <summary>
			/// {0} and {1} are joined with nothing between them, so the path argument must end in a
			/// separator: C:\Out\ and r.pdf give C:\Out\r.pdf. FilePathAndName joins its arguments
			/// the same way.
			/// </summary>
			internal const string RemoveExistingFile = @"The file {0}{1} already exists. It will be overwritten.";
			internal const string FilePathAndName = @"The name of the file and its path: {0}{1}.";
			/// <summary>
			/// Argument 0 is the duration; the text itself adds the unit "s".
			/// </summary>
			internal const string ReportDurationTime = " Time taken to generate the report: {0} s.";
			/// <summary>
			/// Takes the recipients, the report and the app code, in that order.
			/// </summary>
			internal const string SendingEmailTo = @"Sending an email to {0}. Scheduled report: {1}, AppCode: {2}.";
			internal const string LastRunDateUpdated = "The last run date has been updated.";
			/// <summary>
			/// Takes the report name first and the report ID second.
			/// </summary>
			internal const string ReportSkippedIsPendingFalse = "The report '{0}' was skipped because IsPending is set to false. ReporId: {1}.";
			internal const string ErrorInReport = "Error. RptPath: {0}, RptName: {1}.";
			internal const string SelectingNextReportQueueLogic = "Selecting the next report (queue logic). DeptId: {0}, AppCode: {1}.";
			internal const string GetNextReportReturnedNothing = "The GetNextReport method has returned nothing. Exiting.";
			internal const string SelectingNextReportStandard = "Selecting the next report (Standard).";
			internal const string CouldNotFindConnectionString = "Failed to find the connection string.";
			internal const string UpdatingStatusToAwaitingRun = @" Updating the status of the report with the ID {0}. It will be changed to 'Awaiting Run'.";
			/// <summary>
			/// Takes three arguments: the report name, the recipients and the error text.
			/// </summary>
			internal const string SendingErrorEmail = "Sending an email with an error description. RptName: {0}, To: {1}, Error: {2}";
		}

		internal static class SendEmailBatches
		{
			/// <summary>
			/// Has the same index layout as the ReportScheduler JobStarted: six arguments, with
			/// index 3 unused.
			/// </summary>
			internal const string JobStarted = "The SendEmailBatches job has started. AppCode: {0}, SMTPServer: {1}, Username: {2}, EmailSendFrom: {4} and EmailDevSendTo: {5}.";
			internal const string FoundAlerts = "{0} email batches (alerts) were found.";
			internal const string ProcessingBatch = "Processing the batch with the ID {0}...";
			/// <summary>
			/// Argument 0 is the batch ID; a null and an empty SendToFilterSQL give the same text.
			/// </summary>
			internal const string SendToFilterSQLIsNull = "Skipping the batch with the ID {0} because SendToFilterSQL is null or empty.";
			internal const string BatchEmailList = "Emails of this batch: '{0}'.";
			internal const string NumberOfEmailsToProcess = "Emails to process in this batch: {0}.";
			internal const string ProcessingEmail = "Processing {0}...";
			internal const string CannotSendEmailTo = "Unable to send an email to {0}.";
			internal const string InvalidEmailAddress = "{0} has not been processed because it's not a valid email address.";
			internal const string ErrorInBatch = "An error occurred while processing the batch with the ID {0}.";
			/// <summary>
			/// Has no placeholder and records that the SendToFilterSQL query is used instead of an
			/// empty EmailSentTo.
			/// </summary>
			internal const string EmailSentToIsEmply = @"The EmailSentTo field is empty. The value of the SendToFilterSQL field will be used.";
			internal const string ExecutingSendToFilterSQL = " Executing the SQL query specified in the SendToFilterSQL field: {0}";
			internal const string FoundScheduledEmailBatches = "{0} email batches (not alerts) were found.";
			internal const string NumberOfEmailBatchLogs = "The EmailBatchLog table contains {0} entries.";
			/// <summary>
			/// Argument 0 is the address that is already in the processed list.
			/// </summary>
			internal const string SkipProcessedEmail = "The processed email list (the 'processedEmailList' variable) contains {0}. Skipping this email address.";
			internal const string CancelEmailBatchException = @" An exception occurred while setting the Cancelled value in the Status field of the EmailBatch object with the ID {0}.";
			internal const string SendingNotificationToEmail = "Sending a notification to {0}.";
			internal const string EmailTypeIsNotTemplate = "Skipping the batch with the ID {0} because the email type is not 'Template'.";
			internal const string Errors = "Errors: {0}";
			internal const string NotificationEmailBody = "Notification email: {0}.";
			/// <summary>
			/// Takes seven arguments, indices 0 to 6, in label order from FormName to Subject.
			/// </summary>
			internal const string AddingNote = "Adding a note. FormName: {0}, EntityCode: {1}, PKName: {2}, UpdateUserId: {3}, UserName: {4}, Email: {5}, Subject: {6}.";
			/// <summary>
			/// Takes three arguments: the target name, its ID and the note text.
			/// </summary>
			internal const string AddingNoteError = "An error occurred while adding a note to {0} with the ID {1}. Note description: {2}.";
			internal const string TemplateSizeIsNull = "Exiting because the template size is 0 bytes.";
			internal const string RecipientGridListIsEmpty = "Exiting because the 'recipientTableGrids' list doesn't contain any items.";
			internal const string RecipientInfoIsEmpty = "Exiting because the 'recipientInfo' dictionary doesn't contain any items.";
			internal const string SendingErrorsEmail = "Sending an email about the errors that occurred in BatchJob. Message: {0}";
		}

		internal static class TaskReminders
		{
			/// <summary>
			/// Has the same layout as the ReportScheduler JobStarted. In TaskReminders parameter
			/// order after the token, index 1 would be the connection string, so the labels match
			/// only when the connection string is left out of the arguments.
			/// </summary>
			internal const string JobStarted = "The TaskReminder job has started. AppCode: {0}, SMTPServer: {1}, Username: {2}, EmailSendFrom: {4} and EmailDevSendTo: {5}.";
			internal const string FoundTasksToRemind = "{0} tasks to be reminded about were found.";
			internal const string ProcessingTask = "Processing the task with the ID {0}...";
			/// <summary>
			/// The recipient is argument 0, the subject argument 1 and the app name argument 2, so
			/// "ops", "Due", "App" gives "Sending an email with the subject 'Due' to ops. AppName:
			/// App."
			/// </summary>
			internal const string SendingEmail = "Sending an email with the subject '{1}' to {0}. AppName: {2}.";
		}

		internal static class TimeZoneOffsets
		{
			/// <summary>
			/// Takes three arguments: the item being changed, its old offset and its new offset.
			/// </summary>
			internal const string ChangingOffset = "Changing the offset for {0} from {1} to {2}.";
			/// <summary>
			/// Argument 0 is the number of modified rows.
			/// </summary>
			internal const string NumberOfModifiedRows = "{0} rows were modified.";
		}
	}
}
