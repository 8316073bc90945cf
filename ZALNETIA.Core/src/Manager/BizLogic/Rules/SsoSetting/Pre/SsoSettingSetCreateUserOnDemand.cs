/*
 * Pre-save rule that turns on CreateUserOnDemand for every newly created SSO setting.
 */
namespace ZALNETIA.Core.Manager.BizLogic.Rules.SsoSetting.Pre
{
    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Common.Domain;
    using ZALNETIA.Core.Contracts.Manager;
    using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
    using ZALNETIA.Core.Contracts.Repository;

    public class SsoSettingSetCreateUserOnDemand : IBizPreRule<ZALNETIA.Common.Domain.SsoSetting>
    {
        /// <inheritdoc/>
        public ZALNETIA.Common.Domain.SsoSetting Process(ZALNETIA.Common.Domain.SsoSetting newEntity, ZALNETIA.Common.Domain.SsoSetting oldEntity)
        {           
            // Updates and deletes are returned untouched, so a later change to the flag is not
            // reset by this rule.
            if (newEntity == null || oldEntity != null)
            {
                return newEntity;
            }

            newEntity.CreateUserOnDemand = true;

            return newEntity;
        }
    }
}
