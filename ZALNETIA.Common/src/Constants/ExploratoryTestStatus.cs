namespace ZALNETIA.Common.Constants
{
    /// <summary>
    /// This numbering differs from ExploratoryTestStepStatus (here Passed is 5, there it is 4). Do
    /// not cast one enum to the other.
    /// </summary>
    public enum ExploratoryTestStatus
    {
        Unknown = 0,
        /// <summary>What an unrecognised status text converts to.</summary>
        NoStatus = Unknown,
        AwaitingRun = 1,
        /// <summary>Not run yet; stored as "Awaiting Run".</summary>
        NotExecuted = AwaitingRun,
        Blocked = 2,
        Failed = 3,
        InProgress = 4,
        Passed = 5,
        Skipped = 6,
        Incomplete = 7,
        Paused  = 8,
        /// <summary>Set when a step is IncompletedBlocked and none is blocked or failed.</summary>
        IncompletedBlocked = 9,
        /// <summary>Set from the step statuses when no other status applies.</summary>
        IncompletedFailed = 10
    }
}
