namespace ZALNETIA.Common.Domain.Interface
{
    /// <summary>
    /// Objects that has OwnerUserId filed;
    /// </summary>
    public interface IHasOwner
    {
        /// <summary>
        /// Owner id together with the display name of that user.
        /// </summary>
        int OwnerUserId { get; set; }
        string OwnerName { get; set; }
    }
}
