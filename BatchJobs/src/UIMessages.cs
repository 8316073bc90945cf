/*
 * Holds result and notice texts grouped per job, separately from LogMessages. The
 * ProcessTestSchedules texts repeat several log messages with most internal IDs left out.
 */
namespace BatchJobs
{
	internal static class UIMessages
	{
		internal static class ProcessTestSchedules
		{
			internal const string HostNotActive = "The test run was not created, because the host with the ID {0} is not active.";
			internal const string NoLinkedItemsInSchedule = "The test run was not created because no linked items were found.";
			internal const string TestScheduleSkipped = "Schedule processing has been skipped, because one of the previously added test runs was not finished.";
			internal const string NoActiveTestsInLinkedTestSet = "The test run was not created because the linked test set does not contain any active tests.";
			internal const string TestRunCreated = "The test run was created successfully. Test run ID: {0}.";
			/// <summary>
			/// {0} names the kind of item and {1} its ID, e.g. "test", 12 gives "because the test
			/// with the ID 12 is not active".
			/// </summary>
			internal const string TestOrTestSetNotActive = "The test run was not created because the {0} with the ID {1} is not active.";
		}

		internal static class ReportScheduler
		{
			internal const string ParameterNotFoundInScheduledItem = "The parameter '{0}' was not found in the list of parameters of the scheduled report.";
		}

		internal static class SendEmailBatches
		{
			/// <summary>
			/// Takes four arguments; {2} sits between the sentence and "SUBJECT:", so it works as a
			/// separator such as Environment.NewLine.
			/// </summary>
			internal const string UserSentEmail = "{0} sent an email to {1}. {2}SUBJECT: {3}";
		}
	}
}
