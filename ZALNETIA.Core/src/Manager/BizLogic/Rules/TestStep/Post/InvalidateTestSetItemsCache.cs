/*
 * Runs after each test step change and drops the TestSetItems entries that the repository cache
 * holds for the request's project, so later reads of test set items are loaded again.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.TestStep.Post
{
	/// <summary>
	/// Clears the project's TestSetItems cache when a step is added or deleted; plain updates leave
	/// it intact.
	/// </summary>
	public class InvalidateTestSetItemsCache : IBizPostRule<ZALNETIA.Common.Domain.TestStep>
	{
		private readonly IQacRepositoryCache _qacRepositoryCache;
		private readonly ILorbevelRequestContext _requestContext;

		public InvalidateTestSetItemsCache(IQacRepositoryCache qacRepositoryCache, ILorbevelRequestContext requestContext)
		{
			_qacRepositoryCache = qacRepositoryCache;
			_requestContext = requestContext;
		}

		public void Process(ZALNETIA.Common.Domain.TestStep newEntity, ZALNETIA.Common.Domain.TestStep oldEntity)
		{
			// An add has a new entity and no old one, and a delete the reverse; since && binds
			// tighter than ||, an update with both entities, or a call with neither, leaves the
			// cache alone.
			if (newEntity != null && oldEntity == null || newEntity == null && oldEntity != null)
				_qacRepositoryCache.Invalidate("TestSetItems", _requestContext.ProjId, null);
		}
	}
}
