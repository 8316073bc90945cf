using System;

namespace ZALNETIA.Common.Security
{
    /// <summary>
    /// Bit flags; combine with bitwise OR, for example Read | Update | Add gives 11.
    /// </summary>
    [Flags]
    public enum AccessType
    {
        None = 0,

        /// <summary>
        /// Allows to view objects
        /// </summary>
        Read = 1,

        /// <summary>
        /// Allows to update objects
        /// </summary>
        Update = 2,

        /// <summary>
        /// Allows to delete objects
        /// </summary>
        Delete = 4,

        /// <summary>
        /// Allows to add new objects
        /// </summary>
        Add = 8,

        /// <summary>
        /// Allows to access objects with different owner
        /// </summary>
        AccessAll = 0x010,

        /// <summary>
        /// Allows to change ownership for objects
        /// </summary>
        AllowAssign = 0x020,

        /// <summary>
        /// Allows to approve objects
        /// </summary>
        AllowApprove = 0x040,

        /// <summary>
        /// Allows to close objects
        /// </summary>
        AllowClose = 0x080,

        /// <summary>
        /// Access only own objects
        /// </summary>
        AccessOwnOnly = 0x100,

        /// <summary>
        /// Allow deleting test run history
        /// </summary>
        AllowDeletingTestRunHistory = 0x200,

        /// <summary>
        /// Allow editing test run while in progress
        /// </summary>
        AllowEditDuringRun = 0x400,

        /// <summary>
        /// Allow managing folders
        /// </summary>
        Folders = 0x800,

        /// <summary>
        /// Next bit after Folders; 0x1000 is 4096.
        /// </summary>
        SingleRun = 0x1000,
      
        /// <summary>
        /// Allows to use test version rollback feature
        /// </summary>
        AllowTestVersionRollback = 8192,
        // Rights of their own: the name becomes part of the role text, so each has its own bit.
        /// <summary>
        /// Allows to move objects (a two-part role like Add, Update and Delete)
        /// </summary>
        Move = 0x4000,
        /// <summary>
        /// Allows to move objects to another folder or project
        /// </summary>
        MoveEntities = 0x8000,
        /// <summary>
        /// Allows to run tests and test sets
        /// </summary>
        Run = 0x10000,
        /// <summary>
        /// Allows to work with attachments of objects
        /// </summary>
        Attachment = 0x20000,
        /// <summary>
        /// Full access, e.g. to all files or to all team timecards
        /// </summary>
        Full = 0x40000,
        /// <summary>
        /// Direct access to tests (checked together with AllowTestDelete)
        /// </summary>
        DirectTestAccess = 0x80000,
        /// <summary>
        /// Allows to delete test run history (checked on tests)
        /// </summary>
        AllowTestDelete = 0x100000,
        CanAccessTest = 0x200000,
        CanEditTest = 0x400000,
        CreateNewSteps = 0x800000,
        SystemAdmin = 0x1000000,
        Manager = 0x2000000,
        UploadGridData = 0x4000000,
        ReadList = 0x8000000,

        // Other names the callers use for the same rights (never turned into text)
        View = Read,
        Edit = Update,
        Write = Update,
        Modify = Update,
        Create = Add,
        CreateEdit = Add | Update,
        Assign = AllowAssign,
        Approve = AllowApprove,
        Close = AllowClose,
        Folder = Folders,
        ClientFolder = Folders,
        /// <summary>
        /// The user sees only own objects, so the private (own records) filter applies.
        /// </summary>
        PrivateFilter = AccessOwnOnly,
        Private = AccessOwnOnly,
        Access = Read,
        Access_View = Read,
        BasicView = Read,
        Listing = Read,
        ViewProject = Read,
        CreateFolder = Folders,
        UpdateFolder = Folders,
        FoldersPermission = Folders
    }
}
