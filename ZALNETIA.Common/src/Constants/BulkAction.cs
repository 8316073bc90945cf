namespace ZALNETIA.Common.Constants
{
    /// <summary>
    /// Explicit values. New actions should take the next unused number rather than renumbering
    /// existing ones.
    /// </summary>
    public enum BulkAction
    {
        None = 0,
        Add = 1,
        Delete = 2,
        Update = 3,
        Clone = 4,
        MoveFolder = 5,
        MoveProject = 6,
        MoveProjectFolder = 7,
        CopyFolder = 8,
        CopyProject = 9,
        CopyProjectFolder = 10,

        // Actions named by the callers (request handlers, audit, alerts, validation). Each has its
        // own value: several of them are cases of the same switch, and the name reaches cache keys.
        // The bulk services' record and folder actions, and the link rule's DELETE, COPY and
        // UPDATE_MULTIPLE_FIELDS, are the actions above under their callers' names.
        ADD_TO_PROJECT = 11,
        AddRuns = 12,
        COPY = Clone,
        CREATE = 14,
        CloneAttachmentsToSelf = 15,
        CloneStepsToSelf = 16,
        CloneTo = 17,
        CloneToSelf = 18,
        Convert = 19,
        Copy = 20,
        CopyEntities = 21,
        CopyToAnotherActionItem = 22,
        CopyToAnotherDefect = 23,
        CopyToAnotherInspection = 24,
        CopyToAnotherProject = 25,
        CopyToFolderEntities = 26,
        CopyToProjectEntities = 27,
        CopyToProjectFolderEntities = 28,
        Create = 29,
        DELETE = Delete,
        DeleteEntities = 31,
        EDIT_TEMPLATE = 32,
        Edit = 33,
        FolderCloned = CopyFolder,
        FolderCopied = CopyProjectFolder,
        FolderMoved = MoveProjectFolder,
        FolderUpdated = MoveFolder,
        IMPORT = 38,
        Insert = 39,
        LorbevelQAC_DataAccess_Services_DefectNew_BulkMove = 40,
        LorbevelQAC_DataAccess_Services_ISessionKeeper_BulkCopy = 41,
        LorbevelQAC_DataAccess_Services_ITask_BulkClone = 42,
        LorbevelQAC_DataAccess_Services_ITask_BulkMove = 43,
        LorbevelQAC_DataAccess_Services_ITestRunResult_BulkCopy = 44,
        LorbevelQAC_DataAccess_Services_ITestRun_BulkCopy = 45,
        LorbevelQAC_DataAccess_Services_Todo_BulkMove = 46,
        Merge = 47,
        Move = 48,
        MoveEntities = 49,
        MoveFolderInOtherProject = 50,
        MoveProjectFolderInOtherProject = 51,
        MoveToFolderEntities = 52,
        MoveToProject = 53,
        MoveToProjectEntities = 54,
        MoveToProjectFolderEntities = 55,
        MoveToProjectKeepIds = 56,
        Paste = 57,
        RENAME = 58,
        RecordCloned = Clone,
        RecordCopied = CopyProject,
        RecordMoved = MoveProject,
        RecordRemoved = Delete,
        RecordUpdated = Update,
        Split = 64,
        TransitionTo = 65,
        UPDATE_MULTIPLE_FIELDS = Update,
        UPDATE_SINGLE_FIELD = 67
    }
}
