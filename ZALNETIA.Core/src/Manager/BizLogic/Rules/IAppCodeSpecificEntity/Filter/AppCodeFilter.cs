/*
 * Generic query filter that restricts any app-code-specific entity to rows whose AppCode equals
 * the global setting.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.IAppCodeSpecificEntity.Filter {
    public class AppCodeFilter<TEntity> :
        IBizFilterRule<TEntity>
        where TEntity : class, ZALNETIA.Common.Domain.Interface.IAppCodeSpecificEntity {

        private readonly IGlobalSettingsProvider _globalSettingsProvider;

        public AppCodeFilter(IGlobalSettingsProvider globalSettingsProvider) {
            _globalSettingsProvider = globalSettingsProvider;
        }

        #region Implementation of IBizFilterRule<out TEntity>

        public Expression<Func<TEntity, bool>> Filter() {
            // The setting is read when Filter is called and captured in the expression. It pairs
            // with SetAppCode, which writes the same setting on save, so rows saved through that
            // rule pass this filter.
            var appCode = _globalSettingsProvider.AppCode;

            return e => e.AppCode == appCode;
        }

        #endregion
    }
}
