/*
 * Wraps SendAlert<TEntity> for single-entity pre and post rules, letting a request turn alerts
 * off. Each call checks the request context and, when alerts are wanted, resolves a SendAlert from
 * the scope provider and forwards the call to it. Otherwise the pre step returns the new entity
 * untouched and the post step does nothing.
 */
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.IHasTitle.PrePost
{
    public class SendAlertByUserChoice<TEntity> : IBizPreRule<TEntity>, IBizPostRule<TEntity> where TEntity : class, IEntity, IIdentifiableEntity<int>, ZALNETIA.Common.Domain.Interface.IHasTitle
    {
        private readonly IScopeSupportProvider _scopeSupportProvider;
        private readonly ILorbevelRequestContext _requestContext;

        public SendAlertByUserChoice(IScopeSupportProvider scopeSupportProvider, ILorbevelRequestContext requestContext)
        {
            _scopeSupportProvider = scopeSupportProvider;
            _requestContext = requestContext;
        }

        TEntity IBizPreRule<TEntity>.Process(TEntity newEntity, TEntity oldEntity)
        {
            if (IsSendAlert(_requestContext))
            {
                IBizPreRule<TEntity> alertRule = _scopeSupportProvider.GetInstance<SendAlert<TEntity>>();
                return alertRule.Process(newEntity, oldEntity);
            }
            return newEntity;
        }

        void IBizPostRule<TEntity>.Process(TEntity newEntity, TEntity oldEntity)
        {
            if (IsSendAlert(_requestContext))
            {
                IBizPostRule<TEntity> alertRule = _scopeSupportProvider.GetInstance<SendAlert<TEntity>>();
                alertRule.Process(newEntity, oldEntity);
            }
        }

        private static bool IsSendAlert(ILorbevelRequestContext requestContext)
        {
            // Alerts default to on: a context that does not implement IHasSendEmailAlert sends,
            // and one that does sends only when SendEmailAlert is true. SendAlert then applies its
            // own SkipAlertsSending check as well, so both must allow the alert.
            return !(requestContext is IHasSendEmailAlert context) || context.SendEmailAlert;
        }
    }
}
