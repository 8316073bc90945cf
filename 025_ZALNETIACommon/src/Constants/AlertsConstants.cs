namespace ZALNETIA.Common.Constants
{
    /// <summary>
    /// Explicit numeric values. Keep them stable if they are stored or sent as integers.
    /// </summary>
    public enum AlertAction
    {
        None = 0,
        Add = 1,
        Update = 2,
        Delete = 3,
        Assign = 4,
        UpdateField = 5
    }

    public enum AlertRule
    {
        None = 0,
        OnUpdate = 1,
        OnUpdateOwner = 2,
        OnAssignment = 3,
        OnUpdateField = 4,
        OnPassed = 5,
        OnFailed = 6
    }
}
