/*
 * Pre-save rule that stamps each app-code-specific entity with the configured AppCode before it is
 * stored.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.IAppCodeSpecificEntity.Pre {
    public class SetAppCode<TEntity> :
        IBizPreRule<TEntity>
        where TEntity : class, ZALNETIA.Common.Domain.Interface.IAppCodeSpecificEntity {

        private readonly IGlobalSettingsProvider _globalSettingsProvider;

        public SetAppCode(IGlobalSettingsProvider globalSettingsProvider) {
            _globalSettingsProvider = globalSettingsProvider;
        }

        #region Implementation of IBizPreRule<in TEntity>

        public TEntity Process(TEntity newEntity, TEntity oldEntity) {
            // Guard
            if (newEntity == null)
                return null;

            var appCode = _globalSettingsProvider.AppCode;

            // This always overwrites whatever AppCode the caller supplied, for new and existing
            // entities alike, and oldEntity is never consulted. Rows saved this way match
            // AppCodeFilter, which selects on the same setting.
            newEntity.AppCode = appCode;

            return newEntity;
        }

        #endregion
    }
}
