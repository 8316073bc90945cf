/*
 * Validates a test run result's fields with FluentValidation and throws one exception that lists
 * every failure. Each Check call rebuilds the validator's rules. It clears earlier rules, then
 * adds rules for Step, TestRunItemId, Seq and StatusCode, but only for those that
 * ValidationHelper.CheckIfValidationNeeded selects for the new and old entity. It then runs
 * Validate on the new entity. The three-argument Check ignores the list and calls the two-argument
 * one.
 */
namespace ZALNETIA.Core.Manager.Validation.Rules.TestRunResult
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using ZALNETIA.Common.Domain;
    using ZALNETIA.Core.Contracts.Manager.Validation;

    using ServiceStack.FluentValidation;

    using Domain = ZALNETIA.Common.Domain;

    /// <summary>
    /// The check fileds for test run result.
    /// </summary>
    public class CheckFieldsForTestRunResult : AbstractValidator<Domain.TestRunResult>, IValidationRule<Domain.TestRunResult>
    {
        #region Constants

        /// <summary>
        /// The status code length.
        /// </summary>
        private const int StatusCodeLength = 100;

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// The check.
        /// </summary>
        /// <param name="newEntity">
        /// The new entity.
        /// </param>
        /// <param name="oldEntity">
        /// The old entity.
        /// </param>
        /// <exception cref="Exception">
        /// On any violation.
        /// </exception>
        public void Check(Domain.TestRunResult newEntity, Domain.TestRunResult oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            // RuleFor adds to the rule set, so rules from a previous call on this instance are
            // removed first to avoid duplicates.
            this.ClearAllRules();

            this.CheckStep(newEntity, oldEntity);

            this.CheckTestRunItemId(newEntity, oldEntity);

            this.CheckSeq(newEntity, oldEntity);

            this.CheckStatusCode(newEntity, oldEntity);

            // Validate runs only the rules registered in this call. A null entity never gets here,
            // because it returns before any rule is added.
            var validationResult = this.Validate(newEntity);

            if (!validationResult.IsValid)
            {
                // All failure messages go into one exception, separated by "; ".
                throw new Exception(string.Join("; ", validationResult.Errors.Select(x => x.ErrorMessage)));
            }
        }

        private void CheckStep(Domain.TestRunResult newEntity, Domain.TestRunResult oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Step))
            {
                // Null, empty or whitespace-only Step fails.
                this.RuleFor(x => x.Step).Must(s => !string.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
            }
        }

        private void CheckTestRunItemId(Domain.TestRunResult newEntity, Domain.TestRunResult oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.TestRunItemId))
            {
                // Zero counts as missing: 0 or a negative id fails.
                this.RuleFor(x => x.TestRunItemId).GreaterThan(0).WithMessage("'{PropertyName}' is required but was missing, please try again.");
            }
        }

        private void CheckSeq(Domain.TestRunResult newEntity, Domain.TestRunResult oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Seq))
            {
                // Seq must be positive; 0 fails with the "is required" message.
                this.RuleFor(x => x.Seq).GreaterThan(0).WithMessage("'{PropertyName}' is required but was missing, please try again.");
            }
        }

        private void CheckStatusCode(Domain.TestRunResult newEntity, Domain.TestRunResult oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode))
            {
                // A blank value fails Must. A value longer than StatusCodeLength fails Length: 101
                // characters report MaxLength 100 and TotalLength 101.
                this.RuleFor(x => x.StatusCode).Must(s => !string.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.").Length(0, StatusCodeLength)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }

        #endregion

        public void Check(Domain.TestRunResult newEntity, Domain.TestRunResult oldEntity, List<Domain.TestRunResult> newEntities)
        {
            // The batch list is ignored; validation uses only the single new and old entity.
            this.Check(newEntity, oldEntity);
        }
    }
}
