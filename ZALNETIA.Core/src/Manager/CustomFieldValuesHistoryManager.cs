/*
 * Wraps a base manager for CustomFieldValuesHistory records keyed by Guid and passes every
 * operation to the decorator base.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using System;
using System.Linq.Expressions;
using System.Diagnostics.CodeAnalysis;

namespace ZALNETIA.Core.Manager
{
    [SuppressMessage("ReSharper", "UnusedMember.Global")]
    [SuppressMessage("ReSharper", "MemberCanBePrivate.Global")]
    public class CustomFieldValuesHistoryManager : ManagerDecoratorBase<CustomFieldValuesHistory, Guid>, ICustomFiledValuesHistoryManager
    {

        public CustomFieldValuesHistoryManager(
            IManagerContract<CustomFieldValuesHistory, Guid> baseManager)
            : base(baseManager)
        {
        }

        /// <summary>
        /// The decorator supplies no restricting predicate of its own.
        /// </summary>
        protected override Expression<Func<CustomFieldValuesHistory, bool>> Filter => null;
    }
}
