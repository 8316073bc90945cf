/*
 * Post-save rule that keeps other users' copies of an alert in step with an edited or deleted
 * alert. It looks up alerts owned by other users that share the old alert's title, entity code,
 * list type and department. When the new alert is null it deletes them. Otherwise it copies the
 * new alert's text onto them and saves them all in one update.
 */
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;
using System;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.EmailAlert.Post {
    public class AlertProcessRelatedAlerts<TAlertEntity> :
        IBizPostRule<TAlertEntity>
        where TAlertEntity : ZALNETIA.Common.Domain.Alert {

        private readonly IAlertTableRepository _alertTableRepository;

        public AlertProcessRelatedAlerts(IAlertTableRepository alertTableRepository) {
            _alertTableRepository = alertTableRepository;
        }

        public void Process(TAlertEntity newEntity, TAlertEntity oldEntity) {
            // Without a previous alert there is nothing to match against, so creations are
            // ignored.
            if (oldEntity == null) return;
            // The values are copied to locals before the lookup expression is built. The lookup
            // uses the pre-change title, so copies are still found after the alert is renamed.
            var oldTitle = oldEntity.Title;
            var entityCode = oldEntity.EntityCode;
            var listTypeCode = oldEntity.ListTypeCode;
            var deptId = oldEntity.DeptId;
            var alertUserId = oldEntity.UserId;
            var relatedAlerts =
                _alertTableRepository.GetCollection(x =>
                    x.Title == oldTitle
                    && x.UserId != alertUserId
                    && x.EntityCode == entityCode
                    && x.ListTypeCode == listTypeCode
                    && x.DeptId == deptId).ToList();
            if (!relatedAlerts.Any()) {
                return;
            }

            // A null new entity is treated as a deletion, and every related alert is removed by
            // id.
            if (newEntity == null) {
                var alertIds = relatedAlerts.Select(x => x.Id).ToArray();
                if (alertIds.Any()) _alertTableRepository.Remove(alertIds);
                return;
            }

            if (!relatedAlerts.Any()) {
                return;
            }

            foreach (var alert in relatedAlerts)
            {
                UpdateAlert(alert, newEntity);
            }
            // All related alerts are changed in memory first and then saved in a single call.
            _alertTableRepository.Update(relatedAlerts);
        }

        /// <summary>
        /// Copies Title, Description, ColName, OnUpdateValue and AlertMessage and stamps the local
        /// time. Owner, entity code, list type and department stay unchanged, so the copies still
        /// match later lookups that use the new title.
        /// </summary>
        private void UpdateAlert(ZALNETIA.Common.Domain.Alert alert, ZALNETIA.Common.Domain.Alert newAlert)
        {
            alert.Title = newAlert.Title;
            alert.Description = newAlert.Description;
            alert.ColName = newAlert.ColName;
            alert.OnUpdateValue = newAlert.OnUpdateValue;
            alert.AlertMessage = newAlert.AlertMessage;
            alert.DateUpdated = DateTime.Now;
        }
    }
}
