/*
 * Validates the field values of an exploratory test step with FluentValidation and throws one
 * exception that lists every failure. Each call rebuilds the rule set. It clears earlier rules,
 * then each per-field method adds a rule only when ValidationHelper reports that the field needs
 * checking for this new and old pair. The collected rules then run against the new entity. The
 * rules are held on the instance and are replaced on every call.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.Validation;
using System;
using System.Linq;
using ServiceStack.FluentValidation;

namespace ZALNETIA.Core.Manager.Validation.Rules.ExploratoryTestStep
{
    public class CheckFieldsForExploratoryTestStep : ServiceStack.FluentValidation.AbstractValidator<Common.Domain.ExploratoryTestStep>, IValidationRule<Common.Domain.ExploratoryTestStep>
    {
        /// <summary>
        /// Maximum character counts enforced by the Length rules below. The three free-text fields
        /// share the same limit.
        /// </summary>
        private const int StatusCodeLength = 100;
        private const int StepLength = 20000;
        private const int ExpectedResultLength = 20000;
        private const int ActualResultLength = 20000;

        public void Check(Common.Domain.ExploratoryTestStep newEntity, Common.Domain.ExploratoryTestStep oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            // Rules from a previous call are removed first. Otherwise they would pile up, and
            // fields skipped this time would still be checked.
            this.ClearAllRules();
            CheckTestId(newEntity, oldEntity);
            CheckSeq(newEntity, oldEntity);
            CheckStatusCode(newEntity, oldEntity);
            CheckProjectId(newEntity, oldEntity);
            CheckStep(newEntity, oldEntity);
            CheckExpectedResult(newEntity, oldEntity);
            CheckActualResult(newEntity, oldEntity);
            // Only the rules added above are run. When none were added, the result is valid and
            // nothing is thrown.
            var result = this.Validate(newEntity);

            if (!result.IsValid)
            {
                // All failures are merged into one message, so two failures give "first message;
                // second message".
                throw new Exception(string.Join("; ", result.Errors.Select(x => x.ErrorMessage)));
            }
        }

        void CheckTestId(Common.Domain.ExploratoryTestStep newEntity, Common.Domain.ExploratoryTestStep oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.TestId))
            {
                // A TestId of 0 or less fails with the "required" message, so 0 is treated as
                // missing.
                RuleFor(x => x.TestId)
                    .GreaterThan(0)
                    .WithMessage(@"'{PropertyName}' is required but was missing, please try again.");
            }
        }

        void CheckSeq(Common.Domain.ExploratoryTestStep newEntity, Common.Domain.ExploratoryTestStep oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Seq))
            {
                // Unlike the ids, Seq may be 0; only negative values fail.
                RuleFor(x => x.Seq)
                    .GreaterThanOrEqualTo(0)
                    .WithMessage(@"'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
            }
        }

        void CheckStatusCode(Common.Domain.ExploratoryTestStep newEntity, Common.Domain.ExploratoryTestStep oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode))
            {
                // Null, empty or whitespace-only codes fail the Must check, which Length(0, 100)
                // alone would not reject. Each WithMessage applies to the validator just before
                // it, so a 101-character code reports the length message with MaxLength 100 and
                // TotalLength 101.
                RuleFor(x => x.StatusCode)
                    .Must(s => !string.IsNullOrWhiteSpace(s))
                    .WithMessage(@"'{PropertyName}' is required but was missing, please try again.")
                    .Length(0, StatusCodeLength)
                    .WithMessage(@"'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }

        void CheckProjectId(Common.Domain.ExploratoryTestStep newEntity, Common.Domain.ExploratoryTestStep oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.ProjectId))
            {
                RuleFor(x => x.ProjectId)
                    .GreaterThan(0)
                    .WithMessage(@"'{PropertyName}' is required but was missing, please try again.");
            }
        }

        void CheckStep(Common.Domain.ExploratoryTestStep newEntity, Common.Domain.ExploratoryTestStep oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Step))
            {
                // Step may be empty; only text longer than 20000 characters fails.
                RuleFor(x => x.Step)
                    .Length(0, StepLength)
                    .WithMessage(@"'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }

        void CheckExpectedResult(Common.Domain.ExploratoryTestStep newEntity, Common.Domain.ExploratoryTestStep oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.ExpectedResult))
            {
                RuleFor(x => x.ExpectedResult)
                    .Length(0, ExpectedResultLength)
                    .WithMessage(@"'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }

        void CheckActualResult(Common.Domain.ExploratoryTestStep newEntity, Common.Domain.ExploratoryTestStep oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.ActualResult))
            {
                RuleFor(x => x.ActualResult)
                    .Length(0, ActualResultLength)
                    .WithMessage(@"'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }

        /// <summary>
        /// The list of other entities is not used; this overload validates only the single entity.
        /// </summary>
        public void Check(Common.Domain.ExploratoryTestStep newEntity, Common.Domain.ExploratoryTestStep oldEntity, System.Collections.Generic.List<Common.Domain.ExploratoryTestStep> newEntities)
        {
            Check(newEntity, oldEntity);
        }
    }
}
