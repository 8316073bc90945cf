/*
 * Validates the basic shape of a list custom field (name, type, size and number) with a
 * FluentValidation AbstractValidator whose rules are rebuilt on every Check call. Check clears the
 * rule set, and each private method adds a rule only when ValidationHelper.CheckIfValidationNeeded
 * returns true for that property. A single Validate run then collects every failure and throws
 * them as one Exception. The rules are stored on the validator instance, so ClearAllRules must run
 * before they are added again, or rules from earlier calls would pile up and repeat their
 * messages.
 */
using System.Collections.Generic;
using System.Linq;

using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;

using ServiceStack.FluentValidation;
using ServiceStack.FluentValidation.Results;

using ZALNETIA.Core.Contracts.Manager.Validation;

namespace ZALNETIA.Core.Manager.Validation.Rules.ListCustomField {

    public class CheckFieldsForListCustomFields : AbstractValidator<ZALNETIA.Common.Domain.ListCustomField>, IValidationRule<ZALNETIA.Common.Domain.ListCustomField> {

        /// <summary>
        /// Upper bound for Length in the name rule; a 31-character name fails it.
        /// </summary>
        private const int NameLength = 30;

        public void Check(ZALNETIA.Common.Domain.ListCustomField newEntity, ZALNETIA.Common.Domain.ListCustomField oldEntity) {

            if (newEntity == null) {
                return;
            }

            // Clearing first means only the rules added below, during this call, take part in
            // Validate.
            ClearAllRules();

            // The order matters only for the name method: its bad-character test throws at once,
            // before any rule runs.
            CheckFieldName(newEntity, oldEntity);
            CheckFieldType(newEntity, oldEntity);
            CheckFieldSize(newEntity, oldEntity);
            CheckFieldNumber(newEntity, oldEntity);

            // Validate runs the rules just added. For example, a 35-character name with a size of
            // -1 gives two messages joined as "first; second" in one Exception.
            var result = Validate(newEntity);

            if (!result.IsValid) {
                throw new System.Exception(string.Join("; ", result.Errors.Select(x => x.ErrorMessage)));
            }
        }

        private void CheckFieldName(ZALNETIA.Common.Domain.ListCustomField newEntity, ZALNETIA.Common.Domain.ListCustomField oldEntity) {

            // When the helper returns false, no rule is added and the name is not checked at all
            // in this call.
            var checkFieldName = ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.FieldName);

            if (checkFieldName) {

                // Must rejects null, empty or whitespace-only names. Length caps the name at
                // NameLength, and FluentValidation fills {MaxLength} and {TotalLength} in the
                // message.
                RuleFor(x => x.FieldName)
                    .Must(s => !string.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.")
                    .Length(0, NameLength)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                // This runs immediately, not as a rule, so a bad character throws before the
                // joined rule errors are reported. A null name skips this check and is reported
                // by the required-name rule.
                if (newEntity.FieldName != null && (newEntity.FieldName.Contains("<") || newEntity.FieldName.Contains(">")
                                                      || newEntity.FieldName.Contains("|")
                                                      || newEntity.FieldName.Contains("*")
                                                      || newEntity.FieldName.Contains("\"")
                                                      || newEntity.FieldName.Contains("\\")
                                                      || newEntity.FieldName.Contains("&#"))) {
                    throw new System.Exception("A custom field name must include standard alpha-numeric characters only, it cannot include \\, *, |, \", <, > or extended characters.");
                }
            }
        }

        private void CheckFieldType(ZALNETIA.Common.Domain.ListCustomField newEntity, ZALNETIA.Common.Domain.ListCustomField oldEntity) {

            var checkFieldType = ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.FieldType);

            if (checkFieldType) {

                // The type is cast to int, so only a negative value such as -1 counts as missing;
                // every value of 0 or more passes.
                RuleFor(x => x.FieldType)
                    .Must(s => (int)s > -1)
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
            }
        }

        private void CheckFieldSize(ZALNETIA.Common.Domain.ListCustomField newEntity, ZALNETIA.Common.Domain.ListCustomField oldEntity) {

            var checkFieldSize = ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.FieldSize);

            if (checkFieldSize) {

                // A size of 0 is allowed; only negative sizes fail.
                RuleFor(x => x.FieldSize)
                    .GreaterThanOrEqualTo(0)
                    .WithMessage("'{PropertyName}' must be non-negative, please try again.");
            }
        }

        private void CheckFieldNumber(ZALNETIA.Common.Domain.ListCustomField newEntity, ZALNETIA.Common.Domain.ListCustomField oldEntity) {

            var checkFieldNumber = ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.FieldNumber);

            if (checkFieldNumber) {

                // FieldNumber must be at least 1, so 0 fails this rule.
                RuleFor(x => x.FieldNumber)
                    .GreaterThanOrEqualTo(1)
                    .WithMessage("'{PropertyName}' must be non-negative, please try again.");
            }
        }

        /// <summary>
        /// The list of other entities is ignored; only the single entity is validated.
        /// </summary>
        public void Check(ZALNETIA.Common.Domain.ListCustomField newEntity, ZALNETIA.Common.Domain.ListCustomField oldEntity, List<ZALNETIA.Common.Domain.ListCustomField> newEntities) {
            Check(newEntity, oldEntity);
        }

    }

}
