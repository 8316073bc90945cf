/*
 * Validates an exploratory test's scalar fields with FluentValidation and reports every failure at
 * once. Check clears this validator's rule list, then each private CheckX method adds a rule for
 * its property, but only when ValidationHelper.CheckIfValidationNeeded returns true for that
 * property, given the new and old entity. Validate then runs just the rules added in this call.
 * All error messages are joined with "; " into one Exception. The rule list is state held on this
 * instance between ClearAllRules and Validate, so those steps must run in this order.
 */
using ZALNETIA.Common.Constants;

namespace ZALNETIA.Core.Manager.Validation.Rules.ExploratoryTest
{
    using System;
    using System.Linq;
    using ZALNETIA.Core.Contracts.Manager.Validation;
    using ServiceStack.FluentValidation;

    public class CheckFieldsForExploratoryTest : AbstractValidator<Common.Domain.ExploratoryTest>, IValidationRule<Common.Domain.ExploratoryTest>
    {
        /// <summary>
        /// Upper bound for Title's Length rule: 255 characters pass and 256 fail.
        /// </summary>
        private const int TitleLength = 255;
        /// <summary>
        /// Upper bound for StatusCode's Length rule: 100 characters pass and 101 fail.
        /// </summary>
        private const int StatusCodeLength = 100;
        private const int TextLength = 100;

        /// <summary>
        /// Builds the rules for this comparison, runs them, and throws on any failure; a valid
        /// entity returns with no effect.
        /// </summary>
        public void Check(Common.Domain.ExploratoryTest newEntity, Common.Domain.ExploratoryTest oldEntity)
        {
            // A null new entity is neither validated nor rejected.
            if (newEntity == null)
                return;

            // RuleFor appends to this instance's rules, so without clearing, rules from earlier
            // calls would pile up and run again, repeating messages or checking properties that
            // did not need checking this time.
            ClearAllRules();

            this.CheckTitle(newEntity, oldEntity);
            this.CheckProjectId(newEntity, oldEntity);
            this.CheckStatusCode(newEntity, oldEntity);
            this.CheckRunTime(newEntity, oldEntity);
            this.CheckSourceTestId(newEntity, oldEntity);
            this.CheckReleaseId(newEntity, oldEntity);
            this.CheckTestConfigId(newEntity, oldEntity);

            // Only the rules added by the CheckX calls above take part, so a property skipped by
            // CheckIfValidationNeeded is never checked.
            var validationResult = Validate(newEntity);

            if (!validationResult.IsValid)
            {
                // For example, a blank Title and a ProjectId of 0 yield one exception holding both
                // messages, separated by "; ".
                throw new Exception(string.Join("; ", validationResult.Errors.Select(x => x.ErrorMessage)));
            }
        }

        private void CheckTitle(Common.Domain.ExploratoryTest newEntity, Common.Domain.ExploratoryTest oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Title))
            {
                // Each WithMessage binds to the validator just before it, so Must carries the
                // "required" text and Length carries the length text. Null, empty and
                // whitespace-only titles fail Must. A 300-character title fails Length with
                // MaxLength 255 and TotalLength 300.
                RuleFor(x => x.Title)
                    .Must(s => !string.IsNullOrWhiteSpace(s)).WithMessage("'{PropertyName}' is required but was missing, please try again.")
                    .Length(0, TitleLength)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }

        private void CheckProjectId(Common.Domain.ExploratoryTest newEntity, Common.Domain.ExploratoryTest oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.ProjectId))
            {
                // Zero or any negative id fails, and the failure is reported as a missing value.
                RuleFor(x => x.ProjectId)
                    .GreaterThan(0)
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
            }
        }

        private void CheckStatusCode(Common.Domain.ExploratoryTest newEntity, Common.Domain.ExploratoryTest oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode))
            {
                RuleFor(x => x.StatusCode)
                    .Must(s => !string.IsNullOrWhiteSpace(s)).WithMessage("'{PropertyName}' is required but was missing, please try again.")
                    .Length(0, StatusCodeLength)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }

        private void CheckRunTime(Common.Domain.ExploratoryTest newEntity, Common.Domain.ExploratoryTest oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.RunTime))
            {
                // When skips the rule for a null RunTime, so only a present negative value such as
                // -1 fails.
                RuleFor(x => x.RunTime)
                    .GreaterThanOrEqualTo(0)
                    .When(x => x.RunTime.HasValue)
                    .WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
            }
        }

        private void CheckSourceTestId(Common.Domain.ExploratoryTest newEntity, Common.Domain.ExploratoryTest oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.SourceTestId))
            {
                RuleFor(x => x.SourceTestId)
                    .GreaterThanOrEqualTo(0)
                    .When(x => x.SourceTestId.HasValue)
                    .WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
            }
        }

        private void CheckReleaseId(Common.Domain.ExploratoryTest newEntity, Common.Domain.ExploratoryTest oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.ReleaseId))
            {
                RuleFor(x => x.ReleaseId)
                    .GreaterThanOrEqualTo(0)
                    .When(x => x.ReleaseId.HasValue)
                    .WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
            }
        }

        private void CheckTestConfigId(Common.Domain.ExploratoryTest newEntity, Common.Domain.ExploratoryTest oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.TestConfigId))
            {
                RuleFor(x => x.TestConfigId)
                    .GreaterThanOrEqualTo(0)
                    .When(x => x.TestConfigId.HasValue)
                    .WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
            }
        }

        /// <summary>
        /// The list of other new entities is ignored; validation depends on the single entity pair
        /// only.
        /// </summary>
        public void Check(Common.Domain.ExploratoryTest newEntity, Common.Domain.ExploratoryTest oldEntity, System.Collections.Generic.List<Common.Domain.ExploratoryTest> newEntities)
        {
            this.Check(newEntity, oldEntity);
        }
    }
}
