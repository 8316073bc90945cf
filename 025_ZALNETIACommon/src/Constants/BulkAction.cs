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
        CopyProjectFolder = 10
    }
}
