/*
 * Stamps an entity with the test it belongs to when the request is scoped to a test. If the
 * request context's entity code is Test and it carries a foreign key, that key overwrites TestId
 * on both create and update; otherwise the entity passes through unchanged.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.IHasTestId.Pre
{
    public class SetTestFromContext<TEntity> :
        IBizPreRule<TEntity> where TEntity : class, ZALNETIA.Common.Domain.Interface.IHasTestId
    {
        private readonly ILorbevelRequestContext _requestContext;

        public SetTestFromContext(ILorbevelRequestContext requestContext)
        {
            _requestContext = requestContext;
        }

        public TEntity Process(TEntity newEntity, TEntity oldEntity)
        {
            if (newEntity == null)
            {
                return null;
            }

            if (_requestContext.EntityCode == EntityCode.Test && _requestContext.FKId.HasValue)
            {
                newEntity.TestId = _requestContext.FKId.Value;
            }
            return newEntity;
        }
    }
}
