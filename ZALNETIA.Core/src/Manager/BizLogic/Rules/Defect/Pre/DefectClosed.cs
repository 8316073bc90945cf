/*
 * Pre-save rules for defects. DefectClosed handles a defect's move into a closed status: it stamps
 * when it closed and who closed it, forces completion to 100 and fills blank actual start and
 * finish dates. Its single and bulk entry points both funnel into one private method.
 * DefectBizRulesHelper holds the resolved-date and resolution-code steps that DefectResolved
 * calls.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Defect.Pre {
    using Common = ZALNETIA.Common;

    public static class DefectBizRulesHelper {

        /// <summary>
        /// DateResolved uses local time. ResolvedBy is left as it was for no-access and system
        /// users, so only a real user overwrites it.
        /// </summary>
        public static void SetResolvedDateAndUser(Common.Domain.Defect newEntity, ILorbevelRequestContext context) {
            newEntity.DateResolved = DateTime.Now;

            if (!context.IsNoAccessUser && !context.IsSystemUser) {
                newEntity.ResolvedBy = context.UserId;
            }
        }

        /// <summary>
        /// Matching uses List.Contains, so it is exact and case-sensitive. An existing non-blank
        /// code is never replaced, and nothing changes when the project's allowed values lack
        /// "Fixed".
        /// </summary>
        public static void SetResolutionCodeIfEmpty(Common.Domain.Defect newEntity, List<string> possibleResolutionValues) {
            // Additionaly, we set the resolution code to Fixed if it's possible to do so.
            if (string.IsNullOrWhiteSpace(newEntity.ResolutionCode) && possibleResolutionValues.Contains("Fixed")) {
                newEntity.ResolutionCode = "Fixed";
            }
        }
    }

    public class DefectClosed : IBizPreRule<Common.Domain.Defect>, IBizPreBulkRule<Common.Domain.Defect> {
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public DefectClosed(ILorbevelRequestContext lorbevelRequestContext) {
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        public Common.Domain.Defect Process(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity) {
            if (newEntity == null) return null;
            ProcessEntity(newEntity, oldEntity);
            return newEntity;
        }

        /// <summary>
        /// Entities are paired by index, so oldEntities must line up with newEntities. A null
        /// oldEntities list treats every item as newly created. Items are changed in place and the
        /// same list is returned.
        /// </summary>
        public List<Common.Domain.Defect> Process(List<Common.Domain.Defect> newEntities, List<Common.Domain.Defect> oldEntities) {
            if (newEntities == null) return null;
            for (var idx = 0; idx < newEntities.Count; ++idx) {
                ProcessEntity(newEntities[idx], oldEntities?[idx]);
            }
            return newEntities;
        }

        private void ProcessEntity(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity) {
            BizRulesHelper.CheckEntityCodeEquality(_lorbevelRequestContext.EntityCode, (newEntity).GetEntityCode(),
                newEntity.GetType());

            // This is a case-sensitive substring test. A null status counts as not closed.
            var isClosed = newEntity.StatusCode?.Contains("Closed") ?? false;
            // Only the transition counts: a new defect, or one whose previous status lacked
            // "Closed". Old "Open" to new "Closed-Fixed" stamps the date; old "Closed" to new
            // "Closed" does not, so re-saving keeps the original DateClosed and ClosedBy.
            if (isClosed && (oldEntity == null || oldEntity.StatusCode?.Contains("Closed") != true)) {
                newEntity.DateClosed = DateTime.Now;

                if (!_lorbevelRequestContext.IsNoAccessUser && !_lorbevelRequestContext.IsSystemUser) {
                    newEntity.ClosedBy = _lorbevelRequestContext.UserId;
                }

                // PctComplete should be 100% if set to Closed.
                newEntity.PctComplete = 100;

                // Since the entity becomes closed, we should make sure that we have starting and ending dates filled.
                if (newEntity.ActStart == DateTime.MinValue)
                    newEntity.ActStart = DateTime.Today;
                if (newEntity.ActFinish == DateTime.MinValue)
                    newEntity.ActFinish = DateTime.Today;
            }
        }

    }
}
