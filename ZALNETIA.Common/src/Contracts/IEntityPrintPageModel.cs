using ZALNETIA.Common.Constants;

namespace ZALNETIA.Common.Contracts
{
    /// <summary>
    /// View model for printing single entity
    /// </summary>
    public interface IEntityPrintPageModel
    {
        /// <summary>
        /// The entity to print
        /// </summary>
        IEntity Entity { get; set; }
    }
}
