/*
 * Audit manager keyed by Guid that adds nothing to the decorated base manager; Filter is never
 * assigned, so it stays null.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using System;
using System.Linq.Expressions;

namespace ZALNETIA.Core.Manager
{
    public class AuditNewManager : ManagerDecoratorBase<Audit, Guid>, IAuditNewManager
    {
        public AuditNewManager(IManagerContract<Audit, Guid> baseManager) : base(baseManager)
        {
        }

        protected override Expression<Func<Audit, bool>> Filter { get; }
    }
}
