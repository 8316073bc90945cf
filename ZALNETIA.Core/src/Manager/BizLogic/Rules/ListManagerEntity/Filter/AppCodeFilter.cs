/*
 * Restricts list definitions to those whose AppCode equals the application code from the global
 * settings provider; the code is read anew on each Filter call, and no case returns a null filter.
 */
namespace ZALNETIA.Core.Manager.BizLogic.Rules.ListManagerEntity.Filter
{
    using System;
    using System.Linq.Expressions;
    using ZALNETIA.Common.Contracts;
    using Contracts.Manager.BizLogic.Rules;
    using ZALNETIA.Common.Domain;

    /// <summary>
    /// Filter by application code
    /// </summary>
    public class AppCodeFilter : IBizFilterRule<ListManagerEntity>
    {
        private readonly IGlobalSettingsProvider _settingsProvider;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="settingsProvider">Settings provider</param>
        public AppCodeFilter(IGlobalSettingsProvider settingsProvider)
        {
            _settingsProvider = settingsProvider;
        }

        /// <summary>
        /// Filter implementation.
        /// </summary>
        public Expression<Func<ListManagerEntity, bool>> Filter()
        {
            // Reading the setting into a local means the returned expression holds this value and
            // does not call the provider when the query runs.
            var appCode = _settingsProvider.AppCode;

            return entity => entity.AppCode == appCode;
        }
    }
}
