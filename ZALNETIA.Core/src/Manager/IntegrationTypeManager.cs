/*
 * Exposes the base IntegrationType manager through IIntegrationTypeManager, adding nothing beyond
 * a null Filter override.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;

namespace ZALNETIA.Core.Manager
{
    public class IntegrationTypeManager : ManagerDecoratorBase<IntegrationType, Guid>, IIntegrationTypeManager
    {
        public IntegrationTypeManager(IManagerContract<IntegrationType, Guid> baseManager) : base(baseManager)
        {

        }

        protected override Expression<Func<IntegrationType, bool>> Filter => null;
    }
}
