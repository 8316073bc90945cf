/*
 * Stamps a defect with the acting user's id before it is saved, unless the request comes from a
 * no-access or system user. On creation with no owner set it fills the owner, and on every save it
 * records the updater, changing and returning the same instance.
 */
using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Defect.Pre.Old
{
    [Obsolete]
    public class UpdateUserId : IBizPreRule<ZALNETIA.Common.Domain.Defect>
    {
        private readonly ILorbevelRequestContext _lorbevelRequestContext;
        public UpdateUserId(ILorbevelRequestContext lorbevelRequestContext)
        {
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        public ZALNETIA.Common.Domain.Defect Process(ZALNETIA.Common.Domain.Defect newEntity, ZALNETIA.Common.Domain.Defect oldEntity)
        {
            // A null new entity is passed through as null.
            if (newEntity == null)
            {
                return null;
            }

            // A null old entity marks creation, and an owner of 0 means none was given, so an
            // explicitly set owner is kept.
            if (oldEntity == null && newEntity.OwnerUserId == 0 && !_lorbevelRequestContext.IsNoAccessUser && !_lorbevelRequestContext.IsSystemUser)
            {
                newEntity.OwnerUserId = _lorbevelRequestContext.UserId;
            }

            // This runs on both create and update. For no-access or system requests, UpdateUserId
            // keeps the value the entity arrived with.
            if (!_lorbevelRequestContext.IsNoAccessUser && !_lorbevelRequestContext.IsSystemUser)
            {
                newEntity.UpdateUserId = _lorbevelRequestContext.UserId;
            }

            return newEntity;
        }
    }
}
