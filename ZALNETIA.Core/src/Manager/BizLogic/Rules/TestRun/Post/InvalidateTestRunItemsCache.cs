/*
 * Post-save rule for test runs that drops the cached TestRunItems data for the current request's
 * project when a run is deleted. The project id comes from the request context. The constructor
 * only stores the cache and the context, and Process makes the single check and call.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Extensions;

using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.TestRun.Post
{
    public class InvalidateTestRunItemsCache : IBizPostRule<ZALNETIA.Common.Domain.TestRun>
    {
        private readonly IQacRepositoryCache _qacRepositoryCache;
        private readonly ILorbevelRequestContext _requestContext;

        public InvalidateTestRunItemsCache(IQacRepositoryCache qacRepositoryCache, ILorbevelRequestContext requestContext)
        {
            _qacRepositoryCache = qacRepositoryCache;
            _requestContext = requestContext;
        }

        /// <summary>
        /// A create has a null old entity and an update has two non-null entities, so neither
        /// touches the cache.
        /// </summary>
        public void Process(ZALNETIA.Common.Domain.TestRun newEntity, ZALNETIA.Common.Domain.TestRun oldEntity)
        {
            // Only a delete invalidates, and it clears the whole project's TestRunItems entry
            // rather than one run's items.
            if (newEntity == null && oldEntity != null)
                _qacRepositoryCache.Invalidate("TestRunItems", _requestContext.ProjId);
        }
    }
}
