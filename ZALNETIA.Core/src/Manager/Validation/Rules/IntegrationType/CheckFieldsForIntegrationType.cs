/*
 * FluentValidation validator for IntegrationType that rebuilds its rules on each Check call. It
 * clears the old rules, adds rules only for fields ValidationHelper selects for the new and old
 * pair, then validates and throws one Exception joining every error message. ServiceURL becomes
 * mandatory only when the new entity is marked IsSaaS.
 */
using System.Linq;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ServiceStack.FluentValidation;

namespace ZALNETIA.Core.Manager.Validation.Rules.IntegrationType
{
    using System;
    using FV = ServiceStack.FluentValidation;

    /// <summary>
    /// Class implements validation rule that checks value of the string fields of the IntegrationType instance.
    /// </summary>
    public class CheckFieldsForIntegrationType : FV.AbstractValidator<Common.Domain.IntegrationType>, IValidationRule<Common.Domain.IntegrationType>
    {
        /// <summary>
        /// Character limits for the Length rules. Description and Settings both allow 1024 × 1024.
        /// </summary>
        private const int TitleLength = 100;
        private const int DescriptionLength = 1048576;
        private const int SettingsLength = 1048576;
        private const int ServiceUrlLength = 255;

        /// <summary>
        /// Checks for fields: Title, Description, Settings, ServiceUrl.
        /// </summary>
        public void Check(Common.Domain.IntegrationType newEntity, Common.Domain.IntegrationType oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            // Clearing is required because rules accumulate on the instance across calls.
            ClearAllRules();

            CheckTitle(newEntity, oldEntity);
            CheckDescription(newEntity, oldEntity);
            CheckServiceUrl(newEntity, oldEntity);
            CheckSettings(newEntity, oldEntity);

            // All selected rules run together, so several field errors can appear in one exception
            // message, separated by "; ".
            var validationResult = Validate(newEntity);
            if (!validationResult.IsValid)
            {
                throw new Exception(string.Join("; ", validationResult.Errors.Select(x => x.ErrorMessage)));
            }
        }

        private void CheckTitle(Common.Domain.IntegrationType newEntity, Common.Domain.IntegrationType oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Title))
            {
                // Title is chained through two checks. A null or whitespace-only value such as "
                // " fails the Must with the required message. "   " still passes Length(1, 100)
                // because it has 3 characters.
                RuleFor(x => x.Title)
                    .Must(s => !string.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.")
                    .Length(1, TitleLength)
                    .WithMessage(
                        "'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }

        private void CheckDescription(Common.Domain.IntegrationType newEntity, Common.Domain.IntegrationType oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Description))
            {
                // Description has no required check, so null passes, while an empty string fails
                // the minimum length of 1.
                RuleFor(x => x.Description)
                    .Length(1, DescriptionLength)
                    .WithMessage(
                        "'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }

        private void CheckServiceUrl(Common.Domain.IntegrationType newEntity, Common.Domain.IntegrationType oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.ServiceURL))
            {
                // With IsSaaS true, a null or blank ServiceURL fails with the required message.
                // Otherwise only the length rule applies, and that rule lets null through.
                if (newEntity.IsSaaS)
                {
                    RuleFor(x => x.ServiceURL)
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }

                // The length rule is added in both cases, so a SaaS URL of 300 characters fails
                // the length rule while passing the required check.
                RuleFor(x => x.ServiceURL)
                    .Length(1, ServiceUrlLength)
                    .WithMessage(
                        "'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }

        private void CheckSettings(Common.Domain.IntegrationType newEntity, Common.Domain.IntegrationType oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Settings))
            {
                // Settings has no required check; only a length from 1 to 1048576 characters is
                // enforced.
                RuleFor(x => x.Settings)
                    .Length(1, SettingsLength)
                    .WithMessage(
                        "'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }

        /// <summary>
        /// Check method without newEntities.
        /// </summary>
        public void Check(Common.Domain.IntegrationType newEntity, Common.Domain.IntegrationType oldEntity, System.Collections.Generic.List<Common.Domain.IntegrationType> newEntities)
        {
            // The list argument is not used; validation is per entity through the two-argument
            // Check.
            Check(newEntity, oldEntity);
        }
    }
}
