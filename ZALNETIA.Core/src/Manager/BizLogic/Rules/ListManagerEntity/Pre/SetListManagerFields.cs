using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.ListManagerEntity.Pre
{
    /// <summary>
    /// A new list definition belongs to the application and, unless a group was given, to the
    /// request's department (GroupType "DeptId", as GroupingFilter reads it); the captions default
    /// to the list name. Every save stamps the update user and date.
    /// </summary>
    public class SetListManagerFields : IBizPreRule<ZALNETIA.Common.Domain.ListManagerEntity>
    {
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IGlobalSettingsProvider _globalSettingsProvider;

        public SetListManagerFields(ILorbevelRequestContext requestContext, IGlobalSettingsProvider globalSettingsProvider)
        {
            _requestContext = requestContext;
            _globalSettingsProvider = globalSettingsProvider;
        }

        public ZALNETIA.Common.Domain.ListManagerEntity Process(ZALNETIA.Common.Domain.ListManagerEntity newEntity, ZALNETIA.Common.Domain.ListManagerEntity oldEntity)
        {
            if (newEntity == null)
            {
                return null;
            }

            var now = DateTime.Now;
            if (oldEntity == null)
            {
                newEntity.AppCode = _globalSettingsProvider.AppCode;
                newEntity.DateCreated = now;
                if (string.IsNullOrWhiteSpace(newEntity.GroupType) || !newEntity.GroupId.HasValue)
                {
                    newEntity.GroupType = "DeptId";
                    newEntity.GroupId = _requestContext.DeptId;
                }
            }

            if (string.IsNullOrWhiteSpace(newEntity.ListCaption))
            {
                newEntity.ListCaption = newEntity.ListName;
            }

            if (string.IsNullOrWhiteSpace(newEntity.ListEditCaption))
            {
                newEntity.ListEditCaption = newEntity.ListCaption;
            }

            newEntity.DateUpdated = now;
            newEntity.UpdateUserId = _requestContext.UserId;
            return newEntity;
        }
    }
}
