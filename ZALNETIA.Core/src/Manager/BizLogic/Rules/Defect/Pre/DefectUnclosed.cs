/*
 * Pre-save rule that clears the closing stamp when a defect leaves a closed status. Both entry
 * points skip the work when there is no previous state, then run one per-entity check that
 * compares the old and new status codes.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Defect.Pre {
    using Common = ZALNETIA.Common;

    public class DefectUnclosed : IBizPreRule<Common.Domain.Defect>, IBizPreBulkRule<Common.Domain.Defect> {
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public DefectUnclosed(ILorbevelRequestContext lorbevelRequestContext) {
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        public Common.Domain.Defect Process(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity) {
            if (newEntity == null) return null;
            // A defect with no previous version has no closed state to leave, so it passes through
            // unchanged.
            if (oldEntity == null) return newEntity;
            ProcessEntity(newEntity, oldEntity);
            return newEntity;
        }

        public List<Common.Domain.Defect> Process(List<Common.Domain.Defect> newEntities, List<Common.Domain.Defect> oldEntities) {
            if (newEntities == null) return null;
            // A null old list skips every item. Otherwise items are paired by index, so both lists
            // must be aligned.
            if (oldEntities == null) return newEntities;
            for (var idx = 0; idx < newEntities.Count; ++idx) {
                ProcessEntity(newEntities[idx], oldEntities[idx]);
            }
            return newEntities;
        }

        private void ProcessEntity(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity) {
            BizRulesHelper.CheckEntityCodeEquality(_lorbevelRequestContext.EntityCode, (newEntity).GetEntityCode(),
                newEntity.GetType());

            // This fires only when the old status contains "Closed" and the new one does not, for
            // example "Closed" to "Reopened". A null new status counts as not closed.
            // DateTime.MinValue marks the date as unset, the same way DefectClosed tests ActStart.
            if (newEntity.StatusCode?.Contains("Closed") != true && oldEntity?.StatusCode?.Contains("Closed") == true) {
                newEntity.DateClosed = DateTime.MinValue;
                newEntity.ClosedBy = null;
            }
        }
    }
}
