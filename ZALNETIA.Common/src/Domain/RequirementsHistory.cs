/*
 * Records one change to a Requirement as a single row. The row holds the column name with its old
 * and new values as strings, the operation, the acting user (which may be null), and FKId, an int
 * matching Requirement's int Id.
 */
using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
    public class RequirementsHistory : IEntity, IIdentifiableEntity<Guid>, IHistoryEntity<Requirement>, IHistoryEntity, IHasActionId, IHasFKId, IHasDateCreated, IHistoryHasOperation
    {
        public Guid Id { get; set; }

        public string ColName { get; set; }

        public string OldValue { get; set; }

        public string NewValue { get; set; }

        public int? UpdateUserId { get; set; }

        public Guid ActionId { get; set; }

        public int FKId { get; set; }

        public DateTime DateCreated { get; set; }

        public string Operation { get; set; }
    }
}
