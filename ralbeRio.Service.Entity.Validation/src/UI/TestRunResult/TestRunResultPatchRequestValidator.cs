namespace ralbeRio.Service.Entity.Validation.UI.TestRunResult
{
    using ralbeRio.Service.Entity.Validation.Common;
	using ralbeRio.Service.Entity.UI.TestRunResult;
    using ServiceStack.FluentValidation;



    /// <summary>
    /// Validation for TestRunResultPatchRequest.
    /// </summary>
    public class TestRunResultPatchRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestRunResultPatchRequest>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TestRunResultPatchRequestValidator" /> class.
        /// </summary>
        public TestRunResultPatchRequestValidator()
        {
			//// Validates field TestRunId.
			RuleFor(x => x.TestRunId).GreaterThan(0);
			//// Validates field TestRunItemId.
			RuleFor(x => x.TestRunItemId).GreaterThan(0);
			//// Validates field Seq.
			RuleFor(x => x.Seq).GreaterThan(0).When(x => x.Seq.HasValue == true);
			//// Validates field StatusCode.
			RuleFor(x => x.StatusCode).Length(1, 100).When(x => string.IsNullOrWhiteSpace(x.StatusCode) == false).WithMessage(MessagesForValidators.StatusCodeFieldMessage);
			//// Validates field TestStepId.
			RuleFor(x => x.TestStepId).GreaterThanOrEqualTo(0).When(x => x.TestStepId.HasValue == true);
		}

    }
}
