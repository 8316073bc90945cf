namespace ZALNETIA.Common.Constants
{
    /// <summary>
    /// Explicit numeric values. Keep them stable if they are stored or sent as integers.
    /// </summary>
    public enum AlertAction
    {
        // Other names the callers use for the same actions; placed so that ToString() of each
        // action still gives its own name (checked under Mono)
        Assigned = Assign,
        Created = Add,
        None = 0,
        Add = 1,
        Update = 2,
        Delete = 3,
        Assign = 4,
        UpdateField = 5,
        // Own values: the alert subject is worded apart for these
        AddBug = 6,
        UpdateBug = 7,
        Updated = Update,
        Deleted = Delete
    }

    public enum AlertRule
    {
        None = 0,
        OnUpdate = 1,
        OnUpdateOwner = 2,
        OnAssignment = 3,
        OnUpdateField = 4,
        OnPassed = 5,
        OnFailed = 6,
        // Own values: the rule name is stored as EmailAlert.EventRule and looked up by ToString()
        Owner = 7,
        Assignee = 8,
        AllUpdates = 9,
        ChangePerField = 10,
        AssignedToUser = 11,
        OnTestRunBecomesPassed = 12,
        OnTestRunBecomesFailed = 13,
        AnyChange = 14,
        AssignedToMe = 15,
        Changes = 16,
        CheckinCheckout = 17,
        FieldChange = 18,
        ModifyAssignedTo = 19,
        ModifyItem = 20,
        NewItem = 21,
        OwnedByMe = 22
    }
}
