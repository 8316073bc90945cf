using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;

namespace ZALNETIA.Core.Manager
{
    /// <summary>
    /// Passes EmailAlert calls to the base manager. A null Filter adds no restriction to its
    /// queries.
    /// </summary>
    public class EmailAlertManager : ManagerDecoratorBase<EmailAlert, int>, IEmailAlertManager
    {
        public EmailAlertManager(IManagerContract<EmailAlert, int> baseManager) : base(baseManager)
        {
        }

        protected override Expression<Func<EmailAlert, bool>> Filter
        {
            get
            {
                return null;
            }
        }
    }
}
