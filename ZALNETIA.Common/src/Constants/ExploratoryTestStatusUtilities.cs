/*
 * Converts exploratory test statuses between their display strings and the enum. Matching is exact
 * and case-sensitive, and anything unmatched, including null, becomes Unknown. ConvertToString's
 * output parses back to the same status for every listed value.
 */
using System;

namespace ZALNETIA.Common.Constants
{
    public static class ExploratoryTestStatusUtilities
    {
        /// <summary>
        /// Two statuses use spaced forms, "Awaiting Run" and "In Progress". The Incompleted ones
        /// use the run-together enum spelling.
        /// </summary>
        public static ExploratoryTestStatus ToExploratoryTestStatus(this string statusString)
        {
            switch (statusString)
            {
                case "Awaiting Run":
                    return ExploratoryTestStatus.AwaitingRun;

                case "Blocked":
                    return ExploratoryTestStatus.Blocked;

                case "Failed":
                    return ExploratoryTestStatus.Failed;

                case "In Progress":
                    return ExploratoryTestStatus.InProgress;

                case "Passed":
                    return ExploratoryTestStatus.Passed;

                case "Skipped":
                    return ExploratoryTestStatus.Skipped;

                case "Incomplete":
                    return ExploratoryTestStatus.Incomplete;

                case "Paused":
                    return ExploratoryTestStatus.Paused;
                case "IncompletedBlocked":
                    return ExploratoryTestStatus.IncompletedBlocked;
                case "IncompletedFailed":
                    return ExploratoryTestStatus.IncompletedFailed;

                default:
                    return ExploratoryTestStatus.Unknown;
            }
        }

        /// <summary>
        /// Only AwaitingRun and InProgress get spaces; other members, Unknown included, use their
        /// enum name, which is what ToExploratoryTestStatus expects.
        /// </summary>
        public static string ConvertToString(this ExploratoryTestStatus status)
        {
            switch (status)
            {
                case ExploratoryTestStatus.AwaitingRun:
                    return "Awaiting Run";

                case ExploratoryTestStatus.InProgress:
                    return "In Progress";

                default:
                    return status.ToString();
            }
        }
    }
}
