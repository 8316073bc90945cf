using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Defect.Pre {
    using Common = ZALNETIA.Common;

    /// <summary>
    /// Sets resolve date and user when a defect becomes Resolved or Closed or its resolution code
    /// changes, and appends a "Resolved by" line to the resolution text.
    /// </summary>
    public class DefectResolved : IBizPreRule<Common.Domain.Defect>, IBizPreBulkRule<Common.Domain.Defect> {
        private readonly ILorbevelRequestContext _lorbevelRequestContext;
        private readonly IValidationManager _validationManager;

        public DefectResolved(ILorbevelRequestContext lorbevelRequestContext, IValidationManager validationManager) {
            _lorbevelRequestContext = lorbevelRequestContext;
            _validationManager = validationManager;
        }

        public Common.Domain.Defect Process(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity) {
            if (newEntity == null) return null;
            // Allowed resolution codes are loaded per call; the bulk overload loads them once for
            // the whole list.
            var possibleResolutionValues = _validationManager.GetFieldValues(_lorbevelRequestContext.ProjId,
                EntityCode.Bugs, nameof(newEntity.ResolutionCode)).ToList();
            ProcessEntity(newEntity, oldEntity, possibleResolutionValues);
            return newEntity;
        }

        public List<Common.Domain.Defect> Process(List<Common.Domain.Defect> newEntities, List<Common.Domain.Defect> oldEntities) {
            if (newEntities == null) return null;
            var possibleResolutionValues = _validationManager.GetFieldValues(_lorbevelRequestContext.ProjId,
                EntityCode.Bugs, nameof(Common.Domain.Defect.ResolutionCode)).ToList();
            for (var idx = 0; idx < newEntities.Count; ++idx) {
                ProcessEntity(newEntities[idx], oldEntities?[idx], possibleResolutionValues);
            }
            return newEntities;
        }

        private void ProcessEntity(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity, List<string> possibleResolutionValues) {
            BizRulesHelper.CheckEntityCodeEquality(_lorbevelRequestContext.EntityCode, (newEntity).GetEntityCode(),
                newEntity.GetType());

            // For some reason client's are passing weird space characters.
            // This is hopefully some form of processing to clean this up.
            if (!string.IsNullOrWhiteSpace(newEntity.ResolutionCode) && newEntity.ResolutionCode.Length == 1 && Convert.ToChar(newEntity.ResolutionCode) == (char)160)
                newEntity.ResolutionCode = string.Empty;

            // An editor paragraph holding only a non-breaking space counts as empty resolution
            // text.
            if (newEntity.Resolution == "<p>&nbsp;</p>")
                newEntity.Resolution = string.Empty;

            var hasChanges = false;
            
            #region Handle status and resolution code changes
            if (!string.IsNullOrWhiteSpace(newEntity.StatusCode)) {
                // Any move into Resolved or Closed from a state that was neither counts as
                // resolving, so Open straight to Closed also stamps the resolution.
                if ((newEntity.StatusCode.Contains("Resolved") || newEntity.StatusCode.Contains("Closed")) && (oldEntity == null || oldEntity.StatusCode?.Contains("Resolved") != true) && (oldEntity == null || oldEntity.StatusCode?.Contains("Closed") != true)) {
                    DefectBizRulesHelper.SetResolvedDateAndUser(newEntity, _lorbevelRequestContext);
                    DefectBizRulesHelper.SetResolutionCodeIfEmpty(newEntity, possibleResolutionValues);
                    hasChanges = true;
                } else if (!string.IsNullOrWhiteSpace(newEntity.ResolutionCode) && (oldEntity?.ResolutionCode ?? string.Empty) != newEntity.ResolutionCode) {
                    // We're going to handle the Closed status entities separately
                    if (newEntity.StatusCode.Contains("Closed") && oldEntity != null && oldEntity.StatusCode?.Contains("Closed") == true) {
                        // Nothing, let's go away.
                    } else {
                        DefectBizRulesHelper.SetResolvedDateAndUser(newEntity, _lorbevelRequestContext);
                        hasChanges = true;
                    }
                }
            }
            #endregion

            // Fix for a problem with client (okay, not really a fix, but at least something).
            if (oldEntity != null && oldEntity.Resolution == "<p>&nbsp;</p>")
                oldEntity.Resolution = string.Empty;

            // The stamp line is added only when the user left the resolution text unchanged;
            // edited text is saved as typed.
            if (hasChanges || (!string.IsNullOrWhiteSpace(newEntity.ResolutionCode) && (oldEntity?.ResolutionCode ?? string.Empty) != newEntity.ResolutionCode)) {
                // Old text is cleared of the empty-paragraph form above, so it compares equal to a
                // new blank value.
                if (oldEntity?.Resolution == newEntity.Resolution) {
                    // There should already be a date resolved, because we've just touched it if it didn't exist.
                    var dateResolved = (oldEntity?.DateResolved ?? DateTime.MinValue) == DateTime.MinValue
                        ? DateTime.Now
                        : oldEntity?.DateResolved ?? DateTime.MinValue;

                    // This is the text we're going to add to the resolution text no matter what.
                    var resolvedText = $"Resolved by {_lorbevelRequestContext.UserName} on {dateResolved.ToString("dd-MMM-yyyy 'at' hh:mmtt", System.Globalization.CultureInfo.InvariantCulture)} {_lorbevelRequestContext.UserTimeZoneCode}.";

                    // Add the resolved text at the end of the string if so.
                    if (!string.IsNullOrWhiteSpace(newEntity.Resolution)) {
                        newEntity.Resolution = new StringBuilder(newEntity.Resolution).AppendLine(@"<br/>").Append(resolvedText).ToString();

                    // Otherwise, nothing much to do - as there is no resolution text but we've got a status OR resolution code change.
                    } else {
                        newEntity.Resolution = resolvedText;
                    }
                }
            }
        }
    }
}
