using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.ISsoSetting.Pre
{
    /// <summary>
    /// Single sign-on settings belong to the request's department; the rule stamps the department
    /// on add and the update user and dates on every save.
    /// </summary>
    public class SetSsoSettings : IBizPreRule<ZALNETIA.Common.Domain.SsoSetting>
    {
        private readonly ILorbevelRequestContext _context;

        public SetSsoSettings(ILorbevelRequestContext context)
        {
            _context = context;
        }

        public ZALNETIA.Common.Domain.SsoSetting Process(ZALNETIA.Common.Domain.SsoSetting newEntity, ZALNETIA.Common.Domain.SsoSetting oldEntity)
        {
            if (newEntity == null)
            {
                return null;
            }

            var now = DateTime.Now;
            if (oldEntity == null)
            {
                newEntity.DeptId = _context.DeptId;
                newEntity.DateCreated = now;
            }
            else
            {
                newEntity.DeptId = oldEntity.DeptId;
                newEntity.DateCreated = oldEntity.DateCreated;
            }

            newEntity.DateUpdated = now;
            newEntity.UpdateUserId = _context.UserId;
            return newEntity;
        }
    }
}
