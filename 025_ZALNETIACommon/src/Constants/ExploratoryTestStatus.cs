namespace ZALNETIA.Common.Constants
{
    /// <summary>
    /// This numbering differs from ExploratoryTestStepStatus (here Passed is 5, there it is 4). Do
    /// not cast one enum to the other.
    /// </summary>
    public enum ExploratoryTestStatus
    {
        Unknown = 0,
        AwaitingRun = 1,
        Blocked = 2,
        Failed = 3,
        InProgress = 4,
        Passed = 5,
        Skipped = 6,
        Incomplete = 7,
        Paused  = 8
    }
}
