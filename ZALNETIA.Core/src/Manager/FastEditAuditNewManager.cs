/*
 * Wraps another int-keyed FastEditAudit manager through the decorator base. Filter is a get-only
 * auto-property that the constructor never sets, so it stays null.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using System;
using System.Linq.Expressions;

namespace ZALNETIA.Core.Manager
{
    public class FastEditAuditNewManager : ManagerDecoratorBase<FastEditAudit, int>, IFastEditAuditNewManager
    {
        public FastEditAuditNewManager(IManagerContract<FastEditAudit, int> baseManager) :
            base(baseManager)
        {

        }

        protected override Expression<Func<FastEditAudit, bool>> Filter { get; }
    }
}
