namespace ZALNETIA.Common.Constants
{
    /// <summary>
    /// Passed is 4 here, unlike ExploratoryTestStatus, so convert by name rather than by number.
    /// </summary>
    public enum ExploratoryTestStepStatus
    {
        /// <summary>What an unrecognised status text converts to.</summary>
        NONE = Unknown,
        Unknown = 0,
        AwaitingRun = 1,
        /// <summary>Not run yet; stored as "Awaiting Run".</summary>
        NotExecuted = AwaitingRun,
        Blocked = 2,
        Failed = 3,
        Passed = 4,
        Skipped = 5,
        IncompletedBlocked = 6
    }
}
