using System;

namespace ZALNETIA.Common.Domain.Interface
{
    /// <summary>
    /// Object is aware about related ActionId field
    /// </summary>
    public interface IHasActionId
    {
        /// <summary>
        /// Groups changes made by one action under a single Guid.
        /// </summary>
        Guid ActionId { get; set; }
    }
}
