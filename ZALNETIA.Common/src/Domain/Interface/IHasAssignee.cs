namespace ZALNETIA.Common.Domain.Interface
{
    /// <summary>
    /// Objects that has Assignee property mapped to db;
    /// </summary>
    public interface IHasAssignee
    {
        /// <summary>
        /// Assignee id together with the display name of that user.
        /// </summary>
        int AssigneeUserId { get; set; }
        string AssignedToName { get; set; }
    }
}
