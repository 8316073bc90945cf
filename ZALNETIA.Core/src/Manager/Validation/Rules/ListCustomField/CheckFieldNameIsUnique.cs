/*
 * Rejects a list custom field name that is reserved or already used by another column of the list
 * type in the request context. The name is normalized by removing single quotes and all
 * whitespace, and every comparison uses that form. The lookup covers only metadata rows with
 * ProjectId 0 and UserId 0.
 */
using System;
using System.Linq;

using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Extensions;

using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.ListCustomField {

    public class CheckFieldNameIsUnique : ValidationsBase<ZALNETIA.Common.Domain.ListCustomField> {

        private readonly IMetadataRepository _metadataRepository;
        /// <summary>
        /// Supplies ListTypeCode, which is used as the entity code for the metadata lookup.
        /// </summary>
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public CheckFieldNameIsUnique(
            IMetadataRepository metadataRepository,
            ILorbevelRequestContext lorbevelRequestContext) {

            _metadataRepository = metadataRepository;
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        public override void Check(ZALNETIA.Common.Domain.ListCustomField newEntity, ZALNETIA.Common.Domain.ListCustomField oldEntity) {

            if (newEntity == null) {
                return;
            }

            // The raw FieldName is compared, so on edit a change only in spacing or quotes still
            // goes through the checks below.
            if (oldEntity != null && newEntity.FieldName == oldEntity.FieldName) {
                return;
            }

            // Quotes are removed and then all whitespace is removed, e.g. " My 'Big' Field "
            // becomes "MyBigField". A name such as "Custom 12" becomes "Custom12".
            var fieldName = newEntity.FieldName.Replace("'", string.Empty).Trim();
            fieldName = System.Text.RegularExpressions.Regex.Replace(fieldName, @"\s+", string.Empty);
            if (fieldName == "Notes") {
                throw new System.Exception("You are attempting to create a field with the name 'Notes'. There is already a built-in field with this name. Please go back and rename or remove your field. The Notes/Latest Note field can be activated on the Setup tab, under System Configuration -> Screen Layouts for this entity.");
            }

            // This is a case-sensitive match on Custom or Field followed by one or two digits:
            // "Field7" and "Custom99" are rejected, while "Field125" passes.
            if (System.Text.RegularExpressions.Regex.IsMatch(fieldName, @"^Custom\d{1,2}$") || System.Text.RegularExpressions.Regex.IsMatch(fieldName, @"^Field\d{1,2}$")) {
                throw new Exception($"You are attempting to create a field called '{fieldName}'. This name is reserved.");
            }

            if (fieldName == "File Attachments" || fieldName == "Fast Edit History" || fieldName == "Project") {
                throw new Exception($"A field with the name {fieldName} already exists. Please enter another name for your custom field.");
            }

            // The list type comes from the request context, not from the entity.
            var entityCode = _lorbevelRequestContext.ListTypeCode;

            // A row whose ColNbr equals FieldNumber is the field's own column and is skipped. Any
            // other column whose Name or Caption equals the normalized name is a clash; only
            // existence is tested.
            var metadata = _metadataRepository.GetCollection(
                                            x => x.UserId == 0
                                                    && x.ProjectId == 0
                                                    && x.EntityCode == entityCode
                                                    && x.ColNbr != newEntity.FieldNumber
                                                    && (x.Name == fieldName || x.Caption == fieldName)).Any();

            if (metadata) {
                throw new Exception($"A field with the name {fieldName} already exists. Please enter another name for your custom field.");
            }
        }

    }

}
