/*
 * Pre-save rule that clears the resolution stamp when a defect moves from a resolved status to one
 * that is neither resolved nor closed. Like DefectUnclosed, it ignores new defects and pairs bulk
 * items by index before checking each one.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Defect.Pre {
    using Common = ZALNETIA.Common;

    public class DefectUnresolved : IBizPreRule<Common.Domain.Defect>, IBizPreBulkRule<Common.Domain.Defect> {
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public DefectUnresolved(ILorbevelRequestContext lorbevelRequestContext) {
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        public Common.Domain.Defect Process(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity) {
            if (newEntity == null) return null;
            // New defects have no prior resolution to undo.
            if (oldEntity == null) return newEntity;
            ProcessEntity(newEntity, oldEntity);
            return newEntity;
        }

        public List<Common.Domain.Defect> Process(List<Common.Domain.Defect> newEntities, List<Common.Domain.Defect> oldEntities) {
            if (newEntities == null) return null;
            if (oldEntities == null) return newEntities;
            for (var idx = 0; idx < newEntities.Count; ++idx) {
                ProcessEntity(newEntities[idx], oldEntities[idx]);
            }
            return newEntities;
        }

        private void ProcessEntity(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity) {
            BizRulesHelper.CheckEntityCodeEquality(_lorbevelRequestContext.EntityCode, (newEntity).GetEntityCode(),
                newEntity.GetType());

            // The data is supposed to become Resolved, if it's for unresolved status.
            if (newEntity.StatusCode?.Contains("Resolved") != true) {
                // Closed statuses are excluded, so "Resolved" to "Closed" keeps DateResolved.
                // "Resolved" to "Active" resets it to DateTime.MinValue and clears ResolvedBy. An
                // old status of only "Closed" never triggers this, even when the defect is
                // reopened.
                if (newEntity.StatusCode?.Contains("Closed") != true && oldEntity?.StatusCode?.Contains("Resolved") == true) {
                    newEntity.DateResolved = DateTime.MinValue;
                    newEntity.ResolvedBy = null;
                }
            }
        }
    }
}
