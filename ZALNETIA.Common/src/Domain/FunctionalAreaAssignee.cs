/*
 * Pairs a functional area name with one assigned user's id and display name.
 */
namespace ZALNETIA.Common.Domain
{
    /// <summary>
    /// FunctionalAreaAssignee
    /// </summary>
    public class FunctionalAreaAssignee : Contracts.IEntity
    {
        public string FunctionalArea { get; set; }

        public int UserId { get; set; }

        public string UserName { get; set; }
    }
}
