/*
 * Validates a test step's basic fields with FluentValidation, rebuilding the rule set on every
 * call. Check first clears the rules held on the instance, each helper then adds a rule only for a
 * property that needs validating against the old step, and Validate runs them, joining every
 * failure message into one exception.
 */
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ServiceStack.FluentValidation;

namespace ZALNETIA.Core.Manager.Validation.Rules.TestStep
{
	public partial class CheckFieldsForTestStep : AbstractValidator<Common.Domain.TestStep>, IValidationRule<Common.Domain.TestStep>
	{
		/// <summary>
		/// 1048576 is 1024 × 1024.
		/// </summary>
		public const int CallToTestParamsLength = 1048576;

		/// <summary>
		/// Checks that fields is correct
		/// </summary>
		public void Check(Common.Domain.TestStep newEntity, Common.Domain.TestStep oldEntity)
		{
			if (newEntity == null)
			{
				return;
			}

			// Without this, rules added by earlier calls on the same instance would pile up and
			// run again.
			ClearAllRules();

			CheckStep(newEntity, oldEntity);
			CheckTestId(newEntity, oldEntity);
			CheckScriptSourceId(newEntity, oldEntity);
			CheckCallToTestId(newEntity, oldEntity);
			CheckCallToTestParams(newEntity, oldEntity);

			var validationResult = Validate(newEntity);

			if (!validationResult.IsValid)
			{
				// Messages are joined with "; ", so a missing TestId and a negative ScriptSourceId
				// give one exception carrying both messages.
				throw new System.Exception(string.Join("; ", validationResult.Errors.Select(x => x.ErrorMessage)));
			}
		}

		public void Check(Common.Domain.TestStep newEntity, Common.Domain.TestStep oldEntity, List<Common.Domain.TestStep> newEntities)
		{
			Check(newEntity, oldEntity);
		}

		private void CheckStep(Common.Domain.TestStep newEntity, Common.Domain.TestStep oldEntity)
		{
			if (!ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Step))
			{
				return;
			}

			// Step text is required only for a step that calls no other test.
			if (newEntity.CallToTestId == 0)
			{
				RuleFor(x => x.Step).Must(s => !string.IsNullOrWhiteSpace(s))
					.WithMessage("'{PropertyName}' is required but was missing, please try again.");
			}
		}

		private void CheckTestId(Common.Domain.TestStep newEntity, Common.Domain.TestStep oldEntity)
		{
			if (!ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.TestId))
			{
				return;
			}

			// TestId must be positive; 0 is reported as missing.
			RuleFor(x => x.TestId)
				.GreaterThan(0)
				.WithMessage("'{PropertyName}' is required but was missing, please try again.");
		}

		private void CheckScriptSourceId(Common.Domain.TestStep newEntity, Common.Domain.TestStep oldEntity)
		{
			if (!ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.ScriptSourceId))
			{
				return;
			}

			RuleFor(x => x.ScriptSourceId)
				.GreaterThanOrEqualTo(0)
				.WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
		}

		private void CheckCallToTestId(Common.Domain.TestStep newEntity, Common.Domain.TestStep oldEntity)
		{
			if (!ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.CallToTestId))
			{
				return;
			}

			// Zero is allowed here, meaning no called test; only negative values fail.
			RuleFor(x => x.CallToTestId)
				.GreaterThanOrEqualTo(0)
				.WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
		}
	}
}
