/*
 * Rejects a custom field whose Number is already used by another custom field with the same group
 * and entity code. Both the group and the entity code are read from the request context, not from
 * the entity.
 */
using System;
using System.Linq;

using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Extensions;

using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.CustomField {

    public class CheckFieldNumber : ValidationsBase<ZALNETIA.Common.Domain.CustomField> {

        private readonly ICustomFieldRepository _customFieldRepository;
        private readonly ILorbevelRequestContext _requestContext;

        public CheckFieldNumber(ICustomFieldRepository customFieldRepository, ILorbevelRequestContext requestContext) {
            _customFieldRepository = customFieldRepository;
            _requestContext = requestContext;
        }

        public override void Check(ZALNETIA.Common.Domain.CustomField newEntity, ZALNETIA.Common.Domain.CustomField oldEntity) {
            if (newEntity == null) {
                return;
            }

            // The lookup is skipped on edit only when the number is positive and unchanged. A
            // number of zero or less is always checked, even if it did not change.
            if (oldEntity != null && newEntity.Number > 0 && newEntity.Number == oldEntity.Number) {
                return;
            }

            // The group comes from the request context, so two fields in different groups may
            // share a number.
            var groupId = _requestContext.GetCustomFieldGroupId();
            var entityCode = _requestContext.EntityCode.ToString();

            // Excluding the entity's own Id stops a saved field from clashing with its own row.
            // Any other row with this number throws.
            var filedEntity = _customFieldRepository.GetCollection(x => x.GroupId == groupId
                                                                        && x.EntityCode == entityCode
                                                                        && x.Number == newEntity.Number
                                                                        && x.Id != newEntity.Id).FirstOrDefault();

            if (filedEntity != null) {
                throw new Exception($"A custom field with number '{newEntity.Number}' already exists, please choose another field number.");
            }
        }

    }

}
