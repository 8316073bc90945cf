/*
 * Pre-save rule that gives each newly created test host a fresh random GUID as its security token.
 * Updates keep their existing token, and a null new entity returns null.
 */
namespace ZALNETIA.Core.Manager.BizLogic.Rules.TestHost.Pre
{
    using System;

    using ZALNETIA.Common.Domain;
    using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

    public class SetSecurityToken : IBizPreRule<ZALNETIA.Common.Domain.TestHost>
    {
        public ZALNETIA.Common.Domain.TestHost Process(ZALNETIA.Common.Domain.TestHost newEntity, ZALNETIA.Common.Domain.TestHost oldEntity)
        {
            if (newEntity == null)
            {
                return null;
            }

            if (oldEntity == null)
            {
                newEntity.SecurityToken = Guid.NewGuid();
            }

            return newEntity;
        }
    }
}
