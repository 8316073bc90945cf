/*
 * A post-save rule for folders that drops cached repository data after any change except an
 * insert, scoped by the current request rather than by the folder itself.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Folder.Post
{
    public class InvalidateRelatedEntityCache : IBizPostRule<ZALNETIA.Common.Domain.Folder>
    {
        private readonly IQacRepositoryCache _repositoryCache;
        private readonly ILorbevelRequestContext _requestContext;

        public InvalidateRelatedEntityCache(
            ILorbevelRequestContext requestContext,
            IQacRepositoryCache repositoryCache)
        {
            _requestContext = requestContext;
            _repositoryCache = repositoryCache;
        }

        /// <summary>
        /// Entity code and project come from the request context, not from either folder. A call
        /// with both entities null is not treated as an insert, so it still clears the cache.
        /// </summary>
        public void Process(ZALNETIA.Common.Domain.Folder newEntity, ZALNETIA.Common.Domain.Folder oldEntity)
        {
            // INSERT
            if (oldEntity == null && newEntity != null)
                return;

            // The cache is cleared for the whole entity code within the current project, since the
            // last argument is null.
            _repositoryCache.Invalidate(
                _requestContext.EntityCode.ToString(),
                _requestContext.ProjId,
                null);
        }
    }
}
