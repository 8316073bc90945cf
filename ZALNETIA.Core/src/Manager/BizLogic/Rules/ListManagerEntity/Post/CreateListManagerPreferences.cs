/*
 * After a list manager entity is saved, and only when it was newly created (a new entity with no
 * old one), records a grouping refresh for its list type code in the current request's project and
 * department, passing DateTime.MinValue as the date.
 */
using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.ListManagerEntity.Post
{

    public class CreateListManagerPreferences : IBizPostRule<ZALNETIA.Common.Domain.ListManagerEntity>
    {
        private readonly IPreferenceManager _preferenceManager;
        private readonly ILorbevelRequestContext _requestContext;

        public CreateListManagerPreferences(IPreferenceManager preferenceManager, ILorbevelRequestContext requestContext)
        {
            _preferenceManager = preferenceManager;
            _requestContext = requestContext;
        }

        public void Process(ZALNETIA.Common.Domain.ListManagerEntity newEntity, ZALNETIA.Common.Domain.ListManagerEntity oldEntity)
        {
            // A missing new entity or a present old entity means this is not a creation, so
            // nothing is saved.
            if (newEntity == null || oldEntity != null)
            {
                return;
            }
            var listTypeCode = newEntity.ListTypeCode;
            var projId = _requestContext.ProjId;
            var deptId = _requestContext.DeptId;

            _preferenceManager.SaveGroupingRefresh(DateTime.MinValue, listTypeCode, projId, deptId);
        }
    }
}
