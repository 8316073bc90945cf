/*
 * Manages AttachmentsHistory records keyed by Guid by wrapping a base manager. Its Filter property
 * is never assigned, so it returns null.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;

namespace ZALNETIA.Core.Manager
{
    public class AttachmentsHistoryManager : ManagerDecoratorBase<AttachmentsHistory, Guid>, IAttachmentsHistoryManager

    {
        public AttachmentsHistoryManager(
            IManagerContract<AttachmentsHistory, Guid> baseManager)
            : base(baseManager)
        {
        }

        protected override Expression<Func<AttachmentsHistory, bool>> Filter { get; }
    }
}
