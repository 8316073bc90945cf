/*
 * Rejects a custom field name that is reserved or already used by another field of the same entity
 * in the current project, by throwing an Exception with a message for the user. Check returns
 * early when there is no new entity or when the name is unchanged on edit. It then runs fixed-name
 * and pattern tests before a single metadata lookup, so the repository is queried only for names
 * that pass those tests.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;

using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.CustomField {
    public class CheckCustomFieldNameIsUnique : ValidationsBase<ZALNETIA.Common.Domain.CustomField> {

        private readonly IMetadataRepository _metadataRepository;
        /// <summary>
        /// Supplies the ProjId that limits the metadata lookup to the current project.
        /// </summary>
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public CheckCustomFieldNameIsUnique(
            IMetadataRepository metadataRepository,
            ILorbevelRequestContext lorbevelRequestContext) {

            _metadataRepository = metadataRepository;
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        public override void Check(ZALNETIA.Common.Domain.CustomField newEntity, ZALNETIA.Common.Domain.CustomField oldEntity) {

            if (newEntity == null) {
                return;
            }

            // The raw names are compared before trimming, so on edit "Notes " versus "Notes" still
            // counts as a change and is checked.
            if (oldEntity != null && newEntity.Name == oldEntity.Name) {
                return;
            }

            // Single quotes are doubled before trimming, e.g. " O'Neil " becomes "O''Neil", and
            // this form is used in every comparison below.
            var fieldName = newEntity.Name.Replace("'", "''").Trim();
            if (fieldName == "Notes") {
                throw new Exception("You are attempting to create a field with the name 'Notes'. There is already a built-in field with this name. Please go back and rename or remove your field. The Notes/Latest Note field can be activated on the Setup tab, under System Configuration -> Screen Layouts for this entity.");
            }

            // This is a case-sensitive match on Custom followed by one or two digits: "Custom7"
            // and "Custom42" are rejected, while "Custom100" and "custom7" pass.
            if (Regex.IsMatch(fieldName, @"^Custom\d{1,2}$")) {
                throw new Exception($"You are attempting to create a field called '{fieldName}'. This name is reserved.");
            }

            if (fieldName == "File Attachments" || fieldName == "Fast Edit History" || fieldName == "Project") {
                throw new Exception($"A field with the name {fieldName} already exists. Please enter another name for your custom field.");
            }

            // Fields of the Test entity are looked up under the TestStep code. The comparison with
            // Test ignores case; any other code is used as given.
            var gridsEntityCode = string.Equals(newEntity.EntityCode, EntityCode.Test.ToString(), StringComparison.CurrentCultureIgnoreCase) ? EntityCode.TestStep.ToString() : newEntity.EntityCode;

            // Only rows with UserId 0 in this project and entity are searched, and a row matching
            // either Name or Caption is a clash. The row named Custom{Number}, e.g. "Custom5" for
            // Number 5, is excluded so that the field's own slot does not clash with itself.
            var metadata = _metadataRepository.GetCollection(
                                            x => x.UserId == 0
                                                    && x.ProjectId == _lorbevelRequestContext.ProjId
                                                    && x.EntityCode == gridsEntityCode
                                                    && x.Name != $"Custom{newEntity.Number}"
                                                    && (x.Name == fieldName || x.Caption == fieldName)).FirstOrDefault();

            if (metadata != null) {
                throw new Exception($"A field with the name {fieldName} already exists. Please enter another name for your custom field.");
            }
        }

    }

}
