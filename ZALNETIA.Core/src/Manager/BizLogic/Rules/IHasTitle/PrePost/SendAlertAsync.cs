/*
 * Splits alerting so the pre steps run inline while the post step goes to the PostRuleAsync base,
 * which is given the type of SendAlert<TEntity> with the context, scope provider and settings
 * provider. For single and bulk pre-rules it resolves a SendAlert<TEntity> from the scope provider
 * and forwards the call, so delete alerts are still raised before the change. When
 * SkipAlertsSending is set, the input is returned without resolving anything.
 */
using System.Collections.Generic;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Manager.BizLogic.Rules.Common.Post;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.IHasTitle.PrePost
{
	public class SendAlertAsync<TEntity> : PostRuleAsync<TEntity>, IBizPreRule<TEntity>, IBizPreBulkRule<TEntity> where TEntity : class, IEntity, IIdentifiableEntity<int>, ZALNETIA.Common.Domain.Interface.IHasTitle
	{
		private readonly ILorbevelRequestContext _requestContext;
		private readonly IScopeSupportProvider _scopeSupportProvider;
		public SendAlertAsync(ILorbevelRequestContext requestContext, IScopeSupportProvider scopeSupportProvider, IGlobalSettingsProvider globalSettingsProvider) : base(typeof(SendAlert<TEntity>), requestContext, scopeSupportProvider, globalSettingsProvider)
		{
			_requestContext = requestContext;
			_scopeSupportProvider = scopeSupportProvider;
		}

		TEntity IBizPreRule<TEntity>.Process(TEntity newEntity, TEntity oldEntity)
		{
			if (_requestContext.SkipAlertsSending)
			{
				return newEntity;
			}
			// SendAlert implements Process only explicitly, so the instance must be cast to the
			// pre-rule interface before the call.
			return (_scopeSupportProvider.GetInstance<SendAlert<TEntity>>() as IBizPreRule<TEntity>).Process(newEntity, oldEntity);
		}

		List<TEntity> IBizPreBulkRule<TEntity>.Process(List<TEntity> newEntities, List<TEntity> oldEntities)
		{

			if (_requestContext.SkipAlertsSending)
			{
				return newEntities;
			}
			return (_scopeSupportProvider.GetInstance<SendAlert<TEntity>>() as IBizPreBulkRule<TEntity>).Process(newEntities, oldEntities);

		}
	}
}
