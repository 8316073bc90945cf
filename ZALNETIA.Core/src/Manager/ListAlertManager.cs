/*
 * Exposes the base ListAlert manager through IListAlertManager with no added behaviour.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;

namespace ZALNETIA.Core.Manager
{
    public class ListAlertManager : ManagerDecoratorBase<ListAlert, int>, IListAlertManager
    {
        public ListAlertManager(IManagerContract<ListAlert, int> baseManager) : base(baseManager)
        {

        }

        /// <summary>
        /// This get-only auto-property is never assigned, so it yields null.
        /// </summary>
        protected override Expression<Func<ListAlert, bool>> Filter { get; }
    }
}
