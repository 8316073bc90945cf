using ZALNETIA.Common.Domain.Attributes;
using System;

namespace ZALNETIA.Common.Domain.Interface
{
    /// <summary>
    /// Objects that has DateUpdated property mapped to db;
    /// </summary>
    public interface IHasDateUpdated
    {
        /// <summary>
        /// Excluded from auditing so timestamp changes do not create history entries.
        /// </summary>
        [NonAuditable]
        DateTime DateUpdated { get; set; }
    }
}
