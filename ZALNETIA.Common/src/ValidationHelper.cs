/*
 * Maps an entity code to the validation list that holds its status codes, e.g. Bugs gives
 * "BugStatus"; any entity code not listed gives an empty string.
 */
using ZALNETIA.Common.Constants;


namespace ZALNETIA.Common
{
    public static class ValidationHelper
    {
		public static string GetStatusCodeValidationCode(EntityCode entityCode)
		{
			switch (entityCode)
			{
				case EntityCode.Bugs:
					return "BugStatus";
				case EntityCode.FunctionalSpecs:
					return "FunctionalSpecStatus";
				case EntityCode.Releases:
					return "ReleaseStatus";
				case EntityCode.Tests:
					return "TestStatus";
				case EntityCode.TestSets:
					return "TestSetStatus";
				case EntityCode.TestRuns:
					return "TestRunStatus";
				case EntityCode.TestRunItems:
					return "TestRunItemStatus";
				case EntityCode.ProjectTasks:
					return "TaskStatus";
				default:
					return string.Empty;
			}
		}
	}
}
