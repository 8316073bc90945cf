/*
 * Exposes automations through a manager decorator that hands its work to the injected base manager
 * and is registered under both the plain and the secured automation manager contracts. The
 * attachment manager is taken in and kept for the instance's lifetime.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using System;
using System.Linq.Expressions;
using ServiceStack.Text;
using ZALNETIA.Common.Domain.TestParams;

namespace ZALNETIA.Core.Manager
{
    /// <summary>
    /// Thin decorator over the base manager with no extra filtering on automations.
    /// </summary>
    public class AutomationManager : ManagerDecoratorBase<Automation, int>, IAutomationManager, ISecuredAutomationManager
    {
        private readonly IAttachmentManager _attachmentManager;

        /// <summary>
        /// The base manager is passed up to ManagerDecoratorBase for the inherited operations.
        /// </summary>
        public AutomationManager(IAttachmentManager attachmentManager, IManagerContract<Automation, int> baseManager) : base(baseManager)
        {
            _attachmentManager = attachmentManager;
        }

        protected override Expression<Func<Automation, bool>> Filter { get { return null; } }
    }
}
