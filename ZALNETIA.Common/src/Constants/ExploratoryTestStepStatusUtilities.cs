/*
 * The same string-to-enum conversion for individual exploratory test steps. It recognizes fewer
 * statuses than the test-level version, with no In Progress, Incomplete or Paused.
 */
namespace ZALNETIA.Common.Constants
{
    public static class ExploratoryTestStepStatusUtilities
    {
        /// <summary>
        /// Case-sensitive exact match, so "passed" or null gives Unknown.
        /// </summary>
        public static ExploratoryTestStepStatus ToExploratoryTestStepStatus(this string statusString)
        {
            switch (statusString)
            {
                case "Awaiting Run":
                    return ExploratoryTestStepStatus.AwaitingRun;

                case "Blocked":
                    return ExploratoryTestStepStatus.Blocked;

                case "Failed":
                    return ExploratoryTestStepStatus.Failed;

                case "Passed":
                    return ExploratoryTestStepStatus.Passed;

                case "Skipped":
                    return ExploratoryTestStepStatus.Skipped;
                case "IncompletedBlocked":
                    return ExploratoryTestStepStatus.IncompletedBlocked;

                default:
                    return ExploratoryTestStepStatus.Unknown;
            }
        }

        /// <summary>
        /// Only AwaitingRun needs a spaced form; every other member's enum name already matches the
        /// parser's strings.
        /// </summary>
        public static string ConvertToString(this ExploratoryTestStepStatus status)
        {
            switch (status)
            {
                case ExploratoryTestStepStatus.AwaitingRun:
                    return "Awaiting Run";

                default:
                    return status.ToString();
            }
        }
    }
}
