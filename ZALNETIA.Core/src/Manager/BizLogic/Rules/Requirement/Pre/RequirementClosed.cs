/*
 * When a requirement's status moves into a closed state, marks it 100 percent complete and fills
 * any unset actual start and finish dates with today. Single and bulk saves share one per-entity
 * routine. In bulk, oldEntities, when given, must match newEntities index for index.
 */
using System.Collections.Generic;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Requirement.Pre
{
    using Common = ZALNETIA.Common;

    public class RequirementClosed :
        IBizPreRule<Common.Domain.Requirement>,
        IBizPreBulkRule<Common.Domain.Requirement>
    {
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public RequirementClosed(ILorbevelRequestContext lorbevelRequestContext)
        {
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        public Common.Domain.Requirement Process(Common.Domain.Requirement newEntity, Common.Domain.Requirement oldEntity)
        {
            if (newEntity == null)
            {
                return null;
            }

            ProcessEntity(newEntity, oldEntity);

            return newEntity;
        }

        public List<Common.Domain.Requirement> Process(List<Common.Domain.Requirement> newEntities, List<Common.Domain.Requirement> oldEntities)
        {
            if (newEntities == null)
            {
                return null;
            }

            for (int i = 0; i < newEntities.Count; i++)
            {
                ProcessEntity(newEntities[i], oldEntities?[i]);
            }

            return newEntities;
        }

        private void ProcessEntity(Common.Domain.Requirement newEntity, Common.Domain.Requirement oldEntity)
        {
            // make sure we're dealing with the right entity type
            BizRulesHelper.CheckEntityCodeEquality(_lorbevelRequestContext.EntityCode, newEntity.GetEntityCode(), newEntity.GetType());

            // "Closed" is a case-sensitive substring test, so any status containing it counts. The
            // block runs only on the transition: on create, or when the stored status did not
            // contain "Closed". Saving an already closed requirement again therefore leaves its
            // values alone.
            if (newEntity.StatusCode.Contains("Closed") && (oldEntity == null || !oldEntity.StatusCode.Contains("Closed")))
            {
                newEntity.PctComplete = 100;
                // DateTime.MinValue marks an unset date; dates that are already set are kept.
                if (newEntity.ActStart == System.DateTime.MinValue)
                {
                    newEntity.ActStart = System.DateTime.Today;
                }
                if (newEntity.ActFinish == System.DateTime.MinValue)
                {
                    newEntity.ActFinish = System.DateTime.Today;
                }
            }
        }
    }
}
