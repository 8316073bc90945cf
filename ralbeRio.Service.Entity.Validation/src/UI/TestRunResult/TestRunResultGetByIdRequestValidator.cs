namespace ralbeRio.Service.Entity.Validation.UI.TestRunResult
{
    using ralbeRio.Service.Entity.Validation.Common;
	using ralbeRio.Service.Entity.UI.TestRunResult;

    /// <summary>
    /// Validation for TestRunResultGetByIdRequest.
    /// </summary>
    public class TestRunResultGetByIdRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestRunResultGetByIdRequest>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TestRunResultGetByIdRequestValidator" /> class.
        /// </summary>
        public TestRunResultGetByIdRequestValidator()
        {
			//// Validates field TestRunId.
			RuleFor(x => x.TestRunId).GreaterThan(0);
			//// Validates field TestRunItemId.
			RuleFor(x => x.TestRunItemId).GreaterThan(0);
		}

    }
}
