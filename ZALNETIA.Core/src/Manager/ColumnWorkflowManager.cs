/*
 * Exposes a ColumnWorkflow manager with int keys by wrapping another manager through the decorator
 * base, and overrides the base's Filter expression.
 */
#region References

using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;

#endregion

namespace ZALNETIA.Core.Manager
{
    public class ColumnWorkflowManager : ManagerDecoratorBase<ColumnWorkflow, int>, IColumnWorkflowManager
    {
        /// <summary>
        /// The wrapped manager goes straight to the base constructor.
        /// </summary>
        public ColumnWorkflowManager(IManagerContract<ColumnWorkflow, int> baseManager) : base(baseManager)
        {
        }

        protected override Expression<Func<ColumnWorkflow, bool>> Filter { get; }
    }
}
