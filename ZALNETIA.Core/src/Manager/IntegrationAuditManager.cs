using System;
using System.Linq.Expressions;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Common.Domain.Connector;

namespace ZALNETIA.Core.Manager
{
    /// <summary>
    /// Passes IntegrationAudit calls to the base manager. A null Filter adds no restriction to its
    /// queries.
    /// </summary>
    public class IntegrationAuditManager : ManagerDecoratorBase<IntegrationAudit, Guid>, IIntegrationAuditManager
    {
        public IntegrationAuditManager(IManagerContract<IntegrationAudit, Guid> baseManager) : base(baseManager)
        {
        }

        protected override Expression<Func<IntegrationAudit, bool>> Filter
        {
            get
            {
                return null;
            }
        }
    }
}
