namespace ralbeRio.Service.Entity.Validation.UI.TestRunResult
{
    using ralbeRio.Service.Entity.Validation.Common;
	using ralbeRio.Service.Entity.UI.TestRunResult;
    using ServiceStack.FluentValidation;



    /// <summary>
    /// Validation for TestRunResultPostRequest.
    /// </summary>
    public class TestRunResultPostRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestRunResultPostRequest>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TestRunResultPostRequestValidator" /> class.
        /// </summary>
        public TestRunResultPostRequestValidator()
        {
			//// Validates field TestRunId.
			RuleFor(x => x.TestRunId).GreaterThan(0);
			//// Validates field TestRunItemId.
			RuleFor(x => x.TestRunItemId).GreaterThan(0);
			//// Validates field Seq.
			RuleFor(x => x.Seq).GreaterThan(0);
			//// Validates field StatusCode.
			RuleFor(x => x.StatusCode).Length(1, 100).WithMessage(MessagesForValidators.StatusCodeFieldMessage);
			//// Validates field TestStepId.
			RuleFor(x => x.TestStepId).GreaterThanOrEqualTo(0);
		}

    }
}
