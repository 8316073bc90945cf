/*
 * FluentValidation validator for Integration whose rule set is rebuilt on every Check call.
 * ClearAllRules drops the previous call's rules. Each Check helper then adds a rule only for
 * fields that ValidationHelper.CheckIfValidationNeeded selects for this new and old pair. Validate
 * then runs them together and throws one Exception listing every failure. Because the rules live
 * on the instance, the sequence of clear, add and validate must stay together within one call.
 */
using System;
using System.Linq;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ServiceStack.FluentValidation;

namespace ZALNETIA.Core.Manager.Validation.Rules.Integration
{
    using FV = ServiceStack.FluentValidation;

    /// <summary>
    /// Class implements validation rule that checks value of the string fields of the Integration instance.
    /// </summary>
    public class CheckFieldsForIntegration : FV.AbstractValidator<Common.Domain.Integration>, IValidationRule<Common.Domain.Integration>
    {
        /// <summary>
        /// Limits are character counts for the Length rules below. SettingsLength is 1024 × 1024.
        /// </summary>
        private const int TitleLength = 100;
        private const int UrlLength = 255;
        private const int LoginLength = 255;
        private const int PasswordLength = 255;
        private const int SettingsLength = 1048576;

        /// <summary>
        /// Checks for fields: Title, TypeId, URL, Login, Password, Settings.
        /// </summary>
        public void Check(Common.Domain.Integration newEntity, Common.Domain.Integration oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            // Without clearing, rules added by earlier calls would stay registered. Fields from
            // previous entities would then be rechecked and their errors repeated.
            ClearAllRules();

            CheckTitle(newEntity, oldEntity);
            CheckTypeId(newEntity, oldEntity);
            CheckURL(newEntity, oldEntity);
            CheckLogin(newEntity, oldEntity);
            CheckPassword(newEntity, oldEntity);
            CheckSettings(newEntity, oldEntity);

            // Validate runs every registered rule and collects all failures rather than stopping
            // at the first.
            var validationResult = Validate(newEntity);
            if (!validationResult.IsValid)
            {
                // For example, an overlong title together with an empty TypeId produces one
                // message of the form "title error; type error".
                throw new Exception(string.Join("; ", validationResult.Errors.Select(x => x.ErrorMessage)));
            }
        }

        private void CheckTitle(Common.Domain.Integration newEntity, Common.Domain.Integration oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Title))
            {
                // Length(1, 100) rejects an empty string as well as one over 100 characters, and
                // both cases report the length message. FluentValidation's length check passes a
                // null value.
                RuleFor(x => x.Title)
                    .Length(1, TitleLength)
                    .WithMessage(
                        "'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }

        private void CheckURL(Common.Domain.Integration newEntity, Common.Domain.Integration oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.URL))
            {
                RuleFor(x => x.URL)
                    .Length(1, UrlLength)
                    .WithMessage(
                        "'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }

            // ExternalURL is checked on its own and shares the URL limit of 255, so it is
            // validated even when URL itself is unchanged.
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.ExternalURL))
            {
                RuleFor(x => x.ExternalURL)
                    .Length(1, UrlLength)
                    .WithMessage(
                        "'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }

        private void CheckLogin(Common.Domain.Integration newEntity, Common.Domain.Integration oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Login))
            {
                RuleFor(x => x.Login)
                    .Length(1, LoginLength)
                    .WithMessage(
                        "'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }

        private void CheckPassword(Common.Domain.Integration newEntity, Common.Domain.Integration oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Password))
            {
                RuleFor(x => x.Password)
                    .Length(1, PasswordLength)
                    .WithMessage(
                        "'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }

        private void CheckSettings(Common.Domain.Integration newEntity, Common.Domain.Integration oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Settings))
            {
                // Settings may hold up to 1048576 characters, far above the other fields.
                RuleFor(x => x.Settings)
                    .Length(1, SettingsLength)
                    .WithMessage(
                        "'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }

        private void CheckTypeId(Common.Domain.Integration newEntity, Common.Domain.Integration oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.TypeId))
            {
                // Only emptiness is tested here: Guid.Empty is reported as a missing value.
                RuleFor(x => x.TypeId)
                    .Must(s => !s.Equals(Guid.Empty))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                
            }
        }

        /// <summary>
        /// Check method without newEntities.
        /// </summary>
        public void Check(Common.Domain.Integration newEntity, Common.Domain.Integration oldEntity, System.Collections.Generic.List<Common.Domain.Integration> newEntities)
        {
            // The newEntities list is ignored, and each entity is validated alone through the
            // two-argument Check.
            Check(newEntity, oldEntity);
        }
    }
}
