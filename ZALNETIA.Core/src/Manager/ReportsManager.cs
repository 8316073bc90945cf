/*
 * Wraps an inner int-keyed Report manager through ManagerDecoratorBase without adding members; its
 * Filter getter returns null.
 */
using ZALNETIA.Common.Domain;
using System;
using System.Linq.Expressions;
using ZALNETIA.Core.Contracts.Manager;

namespace ZALNETIA.Core.Manager
{
    public class ReportsManager : ManagerDecoratorBase<Report, int>, IReportsManager
    {
        public ReportsManager(IManagerContract<Report, int> baseManager) : base(baseManager)
        {
        }
        
        protected override Expression<Func<Report, bool>> Filter
        {
            get
            {
                return null;
            }
        }
    }
}
