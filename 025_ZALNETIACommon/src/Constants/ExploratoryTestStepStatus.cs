namespace ZALNETIA.Common.Constants
{
    /// <summary>
    /// Passed is 4 here, unlike ExploratoryTestStatus, so convert by name rather than by number.
    /// </summary>
    public enum ExploratoryTestStepStatus
    {
        Unknown = 0,
        AwaitingRun = 1,
        Blocked = 2,
        Failed = 3,
        Passed = 4,
        Skipped = 5
    }
}
