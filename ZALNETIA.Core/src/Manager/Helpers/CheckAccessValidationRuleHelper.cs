/*
 * Decides whether an entity still counts as freshly added by the current user: its creator or
 * owner id must equal the request's user id, and it must have been created no more than 30 minutes
 * ago. NeedCheckAddAccess combines two private readers. One takes the creator id from IHasCreator
 * or, failing that, the owner id from IHasOwner. The other counts elapsed whole minutes from
 * IHasDateCreated, after shifting the stored date by the configured server-to-database gap.
 */
using ZALNETIA.Core.Contracts.Manager.Helpers;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Security;
using System;

namespace ZALNETIA.Core.Manager.Helpers
{
    public class CheckAccessValidationRuleHelper : ZALNETIA.Core.Contracts.Manager.Helpers.ICheckAccessValidationRuleHelper
    {
        /// <summary>
        /// Upper bound, in minutes, of the window that the elapsed time is compared against;
        /// entities without a creation date are given one minute more, so they always fall outside
        /// it.
        /// </summary>
        private const int WAITING_PERIOD_FOR_UPDATE_ENTITY_IN_MINUTES = 30;

        #region
        private readonly ZALNETIA.Core.Contracts.Manager.ISysInfoManager _sysInfoManager;
        private readonly ZALNETIA.Common.Contracts.ILorbevelRequestContext _lorbevelRequestContext;
        private readonly ZALNETIA.Common.Contracts.IGlobalSettingsProvider _globalSettingsProvider;
        #endregion

        #region constructors
        public CheckAccessValidationRuleHelper(ZALNETIA.Core.Contracts.Manager.ISysInfoManager sysInfoManager, ILorbevelRequestContext lorbevelRequestContext, IGlobalSettingsProvider globalSettingsProvider)
        {
            _sysInfoManager = sysInfoManager;
            _lorbevelRequestContext = lorbevelRequestContext;
            _globalSettingsProvider = globalSettingsProvider;
        }
        #endregion

        #region ICheckAccessValidation implementation
        public bool NeedCheckAddAccess<T>(T entity)
        {
            var createUserId = GetCreateUserId(entity);
            var timeSpanAfterCreateEntity = GetTimeSpanAfterCreateEntityInSeconds(entity);
            // Both conditions must hold; an entity with neither creator nor owner yields id 0,
            // which can only match a request whose user id is also 0.
            var needCheckAccess = (timeSpanAfterCreateEntity <= WAITING_PERIOD_FOR_UPDATE_ENTITY_IN_MINUTES) && createUserId == _lorbevelRequestContext.UserId;
            return needCheckAccess;
        }

        private int GetCreateUserId<T>(T entity)
        {
            var createUserId = 0;

            if (entity is Common.Domain.Interface.IHasCreator)
            {
                createUserId = ((Common.Domain.Interface.IHasCreator)entity).CreateUserId;
            }
            else if (entity is IHasOwner)
            {
                createUserId = ((IHasOwner)entity).OwnerUserId;
            }

            return createUserId;
        }

        private int GetTimeSpanAfterCreateEntityInSeconds<T>(T entity)
        {
            var entityWithDateCreated = entity as Common.Domain.Interface.IHasDateCreated;

            if (entityWithDateCreated != null)
            {
                var dateCreated = entityWithDateCreated.DateCreated.Add(this._globalSettingsProvider.TimeSpanBetweenServerAndDb);
                var timeSpan = (DateTime.Now - dateCreated);
                // The cast truncates, so 30.9 elapsed minutes become 30 and still pass the <= 30
                // test; a creation date later than now gives a negative count, which also passes.
                return (int)timeSpan.TotalMinutes;
            }
            else
            {
                return WAITING_PERIOD_FOR_UPDATE_ENTITY_IN_MINUTES + 1;
            }
        }
        #endregion
    }
}
