namespace ZALNETIA.Common.Domain.Interface
{
    /// <summary>
    /// Objects that has CreateUserId property;
    /// </summary>
    public interface IHasCreator
    {
        /// <summary>
        /// Id of the user who created the object.
        /// </summary>
        int CreateUserId { get; set; }
    }
}
