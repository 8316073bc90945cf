namespace ZALNETIA.Common.Domain.Interface
{
    /// <summary>
    /// Objects that has Title filed;
    /// </summary>
    public interface IHasTitle
    {
        /// <summary>
        /// Title text of the object.
        /// </summary>
        string Title { get; set; }
    }
}
