/*
 * Clears the cached TestSetItems entry for the request's project when tests change. The single
 * form acts only on an update, where both old and new test are present, while the bulk form acts
 * on any non-empty new list or, when the new list is null, a non-empty old list.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Test.Post
{
    using Common = ZALNETIA.Common;

    public class InvalidateTestSetItemsCache : IBizPostRule<Common.Domain.Test>, IBizPostBulkRule<Common.Domain.Test>
    {
        private readonly IQacRepositoryCache _qacRepositoryCache;
        private readonly ILorbevelRequestContext _requestContext;

        public InvalidateTestSetItemsCache(IQacRepositoryCache qacRepositoryCache, ILorbevelRequestContext requestContext)
        {
            _qacRepositoryCache = qacRepositoryCache;
            _requestContext = requestContext;
        }

        #region IBizPostRule<Test> membery

        public void Process(Common.Domain.Test newEntity, Common.Domain.Test oldEntity)
        {
            if (newEntity != null && oldEntity != null)
            {
                _qacRepositoryCache.Invalidate("TestSetItems", _requestContext.ProjId, null);
            }
        }

        public void Process(System.Collections.Generic.List<Common.Domain.Test> newEntities, System.Collections.Generic.List<Common.Domain.Test> oldEntities)
        {
            // The count is taken from newEntities first, e.g. a null new list with three old tests
            // gives 3 and clears the cache, but an empty new list gives 0 without checking
            // oldEntities.
            if ((newEntities?.Count ?? oldEntities?.Count ?? 0) > 0)
            {
                _qacRepositoryCache.Invalidate("TestSetItems", _requestContext.ProjId, null);
            }
        }

        #endregion
    }
}
