/*
 * Wraps a Guid-keyed base manager for AddOnConnect records by passing it to ManagerDecoratorBase,
 * overrides Filter to return null, and adds no other members.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Common.Domain.Connector;

namespace ZALNETIA.Core.Manager
{
    public class AddOnConnectManager : ManagerDecoratorBase<AddOnConnect, Guid>, IAddOnConnectManager
    {
        public AddOnConnectManager(IManagerContract<AddOnConnect, Guid> baseManager) : base(baseManager)
        {
        }

        protected override Expression<Func<AddOnConnect, bool>> Filter
        {
            get
            {
                return null;
            }
        }
    }
}
