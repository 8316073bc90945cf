using ZALNETIA.Common.Contracts;
using System;

namespace ZALNETIA.Common.Domain.Interface
{
    /// <summary>
    /// One history row: a column's old and new value, grouped by ActionId under FKId.
    /// </summary>
    public interface IHistoryEntity : IHasActionId, IHasFKId, IHasDateCreated, IIdentifiableEntity<Guid>
    {
        string ColName { get; set; }
        string OldValue { get; set; }
        string NewValue { get; set; }
        /// <summary>
        /// Nullable here, unlike IHasUpdateUser, so a history row may have no updating user.
        /// </summary>
        int? UpdateUserId { get; set; }
    }

    /// <summary>
    /// Business entity with operation type (i.e. inserted, updated, deleted)
    /// </summary>
    public interface IHistoryHasOperation
    {
        string Operation { get; set; }
    }
}
