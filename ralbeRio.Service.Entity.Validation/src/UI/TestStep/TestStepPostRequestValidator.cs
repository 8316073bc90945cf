/*
 * Validates a test-step post request: CallToTestId and Seq must be non-negative, in addition to
 * the base validator's rules.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.TestStep;
using ralbeRio.Service.Entity.Validation.Common;

namespace ralbeRio.Service.Entity.Validation.UI.TestStep
{
	public class TestStepPostRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestStepPostRequest>
	{
		public TestStepPostRequestValidator()
		{
			RuleFor(x => x.CallToTestId).GreaterThanOrEqualTo(0);

			// A CallToTestId of 0 makes Step required and non-blank; any positive value skips that
			// check.
			When(x => x.CallToTestId == 0, () => {
				RuleFor(x => x.Step)
					.Must(NotNullOrWhitespace).WithMessage(MessagesForValidators.StepFieldMessage);
			});

			RuleFor(x => x.Seq).GreaterThanOrEqualTo(0);
		}
	}
}
