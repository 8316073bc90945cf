using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;

namespace ZALNETIA.Core.Manager
{
    /// <summary>
    /// Passes EmailTemplate calls to the base manager. A null Filter adds no restriction to its
    /// queries.
    /// </summary>
    public class EmailTemplateManager : ManagerDecoratorBase<EmailTemplate, int>, IEmailTemplateManager
    {
        public EmailTemplateManager(IManagerContract<EmailTemplate, int> baseManager) : base(baseManager)
        {
        }

        protected override Expression<Func<EmailTemplate, bool>> Filter
        {
            get
            {
                return null;
            }
        }
    }
}
