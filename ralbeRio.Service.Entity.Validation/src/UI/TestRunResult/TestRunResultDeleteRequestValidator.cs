namespace ralbeRio.Service.Entity.Validation.UI.TestRunResult
{
    using ralbeRio.Service.Entity.Validation.Common;
	using ralbeRio.Service.Entity.UI.TestRunResult;

    /// <summary>
    /// Validation for TestRunResultDeleteRequest.
    /// </summary>
    public class TestRunResultDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestRunResultDeleteRequest>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TestRunResultDeleteRequestValidator" /> class.
        /// </summary>
        public TestRunResultDeleteRequestValidator()
        {
			//// Validates field TestRunId.
			RuleFor(x => x.TestRunId).GreaterThan(0);
			//// Validates field TestRunItemId.
			RuleFor(x => x.TestRunItemId).GreaterThan(0);
		}

    }
}
