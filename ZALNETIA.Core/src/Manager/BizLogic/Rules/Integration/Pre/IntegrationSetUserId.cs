/*
 * Before an Integration is saved, makes the current user the owner of a private integration, on
 * adds and updates alike, overwriting any UserId already set. System and no-access users,
 * non-private integrations and a null new entity are left as they are. This owner id is what
 * IntegrationUserIdFilter matches against for private records.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Integration.Pre
{
    public class IntegrationSetUserId : IBizPreRule<ZALNETIA.Common.Domain.Integration>
    {
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public IntegrationSetUserId(ILorbevelRequestContext lorbevelRequestContext)
        {
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        public ZALNETIA.Common.Domain.Integration Process(ZALNETIA.Common.Domain.Integration newEntity, ZALNETIA.Common.Domain.Integration oldEntity)
        {
            if (newEntity == null)
            {
                return null;
            }
			
			if (!_lorbevelRequestContext.IsNoAccessUser && !_lorbevelRequestContext.IsSystemUser && newEntity.IsPrivate)
			{
				newEntity.UserId = _lorbevelRequestContext.UserId;
			}

			return newEntity;
        }
    }
}
