using ServiceStack.FluentValidation;
using ServiceStack.Text;

namespace ZALNETIA.Core.Manager.Validation.Rules.TestStep
{
	public partial class CheckFieldsForTestStep
	{
		/// <summary>
		/// The parameters passed to the called test are stored as one JSON text, which may hold at
		/// most <see cref="CallToTestParamsLength"/> characters.
		/// </summary>
		private void CheckCallToTestParams(Common.Domain.TestStep newEntity, Common.Domain.TestStep oldEntity)
		{
			if (!ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.CallToTestParams))
			{
				return;
			}

			RuleFor(x => x.CallToTestParams)
				.Must(p => p == null || p.ToJson().Length <= CallToTestParamsLength)
				.WithMessage("'{PropertyName}' must be no longer than " + CallToTestParamsLength + " characters, please try again.");
		}
	}
}
