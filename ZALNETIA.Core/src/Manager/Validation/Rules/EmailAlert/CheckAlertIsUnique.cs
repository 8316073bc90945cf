/*
 * Rejects an email alert whose Title is already used by another alert with the same entity code
 * and the request context's DeptId. It works for any Alert subtype. On edit, the alerts that share
 * the old title, old entity code and old description are treated as the alert being edited and are
 * left out of the clash search.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.EmailAlert {

    public class CheckAlertIsUnique<TEntity> : ValidationsBase<TEntity> where TEntity : Alert {

        private readonly ILorbevelRequestContext _requestContext;
        private readonly IAlertTableRepository _alertTableRepository;

        public CheckAlertIsUnique(ILorbevelRequestContext requestContext, IAlertTableRepository alertTableRepository) {
            _requestContext = requestContext;
            _alertTableRepository = alertTableRepository;
        }

        public override void Check(TEntity newEntity, TEntity oldEntity) {
            if (newEntity == null) {
                return;
            }

            // Every search is limited to the department taken from the request context, so alerts
            // in other departments never clash.
            var deptId = _requestContext.DeptId;
            var newTitle = newEntity.Title;
            var newEntityCode = newEntity.EntityCode;

            List<Alert> items;
            // On create, any existing alert with the same title, entity code and department is a
            // clash.
            if (oldEntity == null) {
                items = _alertTableRepository.GetCollection(x => x.Title == newTitle && x.EntityCode == newEntityCode && x.DeptId == deptId).ToList();
            } else {
                var oldTitle = oldEntity.Title;
                var oldDescription = oldEntity.Description;
                var oldEntityCode = oldEntity.EntityCode;
                // The Ids are collected into an array first, so the second query can test
                // membership. For example, renaming "Daily" to "Nightly" excludes the alerts
                // matching the old "Daily" title, code and description. Only other alerts titled
                // "Nightly" then clash, and saving an unchanged title finds no clash.
                var relatedAlertsIds = _alertTableRepository.GetCollection(x => x.Title == oldTitle && x.EntityCode == oldEntityCode && x.Description == oldDescription && x.DeptId == deptId)
                    .Select(x => x.Id).ToArray();

                // The new entity code is used on edit, so a change of entity code is checked
                // against the new one.
                items = _alertTableRepository.GetCollection(x => x.Title == newTitle && x.EntityCode == newEntityCode && x.DeptId == deptId && !relatedAlertsIds.Contains(x.Id)).ToList();
            }

            if (items.Any()) {
                throw new Exception($"An email alert with the '{newTitle}' name already exists.");
            }
        }

    }
}
