using System;

namespace ZALNETIA.Common.Domain.Interface
{
    /// <summary>
    /// Objects that has DateOpened property mapped to db;
    /// </summary>
    public interface IHasDateOpened
    {
        /// <summary>
        /// Date the object was opened.
        /// </summary>
        DateTime DateOpened { get; set; }
    }
}
