/*
 * Runs a wrapped post-rule type on a background task, each run in its own dependency scope. Each
 * Process overload first uses reflection to check that the wrapped type implements the matching
 * single or bulk interface, and returns if it does not. It copies the caller's request context
 * before starting the task. Inside the task it opens a scope, fills that scope's context from the
 * copy, sets up caching and settings, then resolves and runs the rule. The task is not awaited, so
 * Process returns before the rule has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Common.Post
{
    /// <summary>
    /// Implements both interfaces, but _postRuleType decides at call time whether a given overload
    /// does anything.
    /// </summary>
    public class PostRuleAsync<TEntity> : IBizPostRule<TEntity>, IBizPostBulkRule<TEntity>
        where TEntity : class, IEntity, IIdentifiableEntity<Int32>
    {
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IScopeSupportProvider _scopeSupportProvider;
        private readonly IGlobalSettingsProvider _settingsProvider;
        /// <summary>
        /// Held as a type, not an instance, so each run resolves a fresh rule from the background
        /// scope with that scope's dependencies.
        /// </summary>
        private readonly Type _postRuleType;

        public PostRuleAsync(
            Type postRuleType,
            ILorbevelRequestContext requestContext,
            IScopeSupportProvider scopeSupportProvider,
            IGlobalSettingsProvider settingsProvider)
        {
            _requestContext = requestContext;
            _scopeSupportProvider = scopeSupportProvider;
            _settingsProvider = settingsProvider;
            _postRuleType = postRuleType;
        }

        public void Process(TEntity newEntity, TEntity oldEntity)
        {
            // If the wrapped type implements only the bulk interface, this overload does nothing.
            if (!_postRuleType.GetInterfaces().Contains(typeof(IBizPostRule<TEntity>)))
            {
                return;
            }
            // The snapshot is taken on the calling thread before StartNew, so the task works from
            // values captured at call time instead of reading _requestContext later.
            var contextCopy = new LorbevelRequestContext();
            contextCopy.CopyFrom(_requestContext);
            Task.Factory.StartNew(() =>
            {
                // Disposing the scope when the rule returns also ends everything resolved from it
                // below.
                using (_scopeSupportProvider.GetScope())
                {
                    var requestContext = _scopeSupportProvider.GetInstance<ILorbevelRequestContext>();
                    requestContext.CopyFrom(contextCopy);
                    // Must come after CopyFrom, because InitializeNewScope takes the project id
                    // from the context that CopyFrom has just filled.
                    InitializeNewScope();
                    var postRule = (IBizPostRule<TEntity>)_scopeSupportProvider.GetInstance(_postRuleType);
                    postRule.Process(newEntity, oldEntity);
                }
            });
        }

        /// <summary>
        /// Bulk counterpart of the single-entity overload, with the same snapshot, scope and
        /// initialisation steps.
        /// </summary>
        public void Process(List<TEntity> newEntities, List<TEntity> oldEntities)
        {
            if (!_postRuleType.GetInterfaces().Contains(typeof(IBizPostBulkRule<TEntity>)))
            {
                return;
            }
            var contextCopy = new LorbevelRequestContext();
            contextCopy.CopyFrom(_requestContext);
            Task.Factory.StartNew(() =>
            {
                using (_scopeSupportProvider.GetScope())
                {
                    var requestContext = _scopeSupportProvider.GetInstance<ILorbevelRequestContext>();
                    requestContext.CopyFrom(contextCopy);
                    InitializeNewScope();
                    var postRule = (IBizPostBulkRule<TEntity>)_scopeSupportProvider.GetInstance(_postRuleType);
                    postRule.Process(newEntities, oldEntities);
                }
            });
        }

        /// <summary>
        /// Sets per-scope values that the copied request context does not carry: the caching
        /// project and the AppCode.
        /// </summary>
        private void InitializeNewScope()
        {
            var cachingContext = _scopeSupportProvider.GetInstance<ICachingContext>();
            // This reads the new scope's context, which was already filled from contextCopy.
            cachingContext.ProjectId = _scopeSupportProvider.GetInstance<ILorbevelRequestContext>().ProjId;

            var settingsProvider = _scopeSupportProvider.GetInstance<IGlobalSettingsProvider>();
            // AppCode is taken from the provider injected into this wrapper, not from the new
            // scope's own provider.
            settingsProvider.AppCode = _settingsProvider.AppCode;
        }
    }
}
