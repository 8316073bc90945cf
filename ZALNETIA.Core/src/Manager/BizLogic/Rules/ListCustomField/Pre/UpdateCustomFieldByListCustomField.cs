/*
 * Keeps a CustomField row in step with each ListCustomField numbered above 35, creating the row on
 * create and rewriting it on update. The custom field number is the list field number minus 35,
 * and the entity code is Lists- followed by the request's ListTypeCode. On update the existing row
 * is found by number, old caption, project and entity code, the same key
 * DeleteCustomFieldForListCustomField uses. The list field itself is returned unchanged.
 */
using System;
using System.Linq;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.ListCustomField.Pre
{
    /// <summary>
    /// Rule to update or create a <see cref="CustomField"/> when a <see cref="ListCustomField"/> is created or updated.
    /// Only applies to fields above 35.
    /// </summary>
    public class UpdateCustomFieldByListCustomField : IBizPreRule<ZALNETIA.Common.Domain.ListCustomField>
    {
        private readonly ICustomFieldRepository _customFieldRepository;
        private readonly ILorbevelRequestContext _requestContext;

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateCustomFieldByListCustomField"/> rule.
        /// </summary>
        public UpdateCustomFieldByListCustomField(ICustomFieldRepository customFieldRepository,
            ILorbevelRequestContext requestContext)
        {
            _customFieldRepository = customFieldRepository;
            _requestContext = requestContext;
        }

        public ZALNETIA.Common.Domain.ListCustomField Process(ZALNETIA.Common.Domain.ListCustomField newEntity, ZALNETIA.Common.Domain.ListCustomField oldEntity)
        {
            if (newEntity == null) return null;
            // Fields 1 to 35 have no mirrored custom field and pass straight through.
            if (newEntity.FieldNumber <= 35) return newEntity;

            var projectId = _requestContext.ProjId;
            var userId = _requestContext.UserId;
            var listCode = _requestContext.ListTypeCode;
            var entityCode = $"Lists-{listCode}";

            // This check runs after entityCode is built but before any repository call, so a blank
            // ListTypeCode aborts the save with nothing written.
            if (string.IsNullOrWhiteSpace(listCode))
                throw new Exception("ListTypeCode is missing in the request context.");

            // On create add a new custom field, on update change the existing one
            if (oldEntity == null)
            {
                var customFieldNumber = newEntity.FieldNumber - 35;

                // For example, FieldNumber 37 becomes custom field 2. LookupName is copied from
                // the entity, so it holds a value only if a rule that sets it, such as
                // SetListCustomFieldLookups, ran earlier.
                var customField = new ZALNETIA.Common.Domain.CustomField
                {
                    GroupId = projectId,
                    EntityCode = entityCode,
                    Number = (short)customFieldNumber,
                    Name = newEntity.FieldCaption,
                    FieldType = newEntity.FieldType.ToString().GetCustomFieldType(),
                    FieldSize = newEntity.FieldSize,
                    IsRequired = newEntity.IsRequired,
                    UpdateUserId = userId,
                    DateCreated = DateTime.Now,
                    DateUpdated = DateTime.Now,
                    LookupName = newEntity.LookupName
                };

                // Create new custom field
                _customFieldRepository.Add(customField);
            }
            else
            {
                // The old number and caption are used because the update may rename the field, and
                // the stored row still carries the old name.
                var customFieldNumber = oldEntity.FieldNumber - 35;
                var fieldName = oldEntity.FieldCaption;
                var customField = _customFieldRepository.GetCollection(x => x.Number == customFieldNumber &&
                        x.Name == fieldName &&
                        x.GroupId == projectId &&
                        x.EntityCode == entityCode)
                    .FirstOrDefault();

                // A missing row on update is an error that stops the save, unlike the delete rule,
                // which ignores a miss.
                if (customField == null)
                {
                    throw new Exception($"Unable to find a custom field with name '{fieldName}' for List '{listCode}'");
                }

                // On both create and update the name comes from
                // FieldCaption.
                customField.Name = newEntity.FieldCaption;
                // Only name, size, type, update time and user change; Number, IsRequired and
                // LookupName keep their stored values.
                customField.FieldSize = newEntity.FieldSize;
                customField.FieldType = newEntity.FieldType.ToString().GetCustomFieldType();
                customField.DateUpdated = DateTime.Now;
                customField.UpdateUserId = userId;

                _customFieldRepository.Update(customField);
            }

            return newEntity;
        }
    }
}
