namespace ralbeRio.Service.Entity.Validation.UI.TestRunResult
{
    using ralbeRio.Service.Entity.Validation.Common;
	using ralbeRio.Service.Entity.UI.TestRunResult;
    using ServiceStack.FluentValidation;



    /// <summary>
    /// Validation for TestRunResultGetAllRequest.
    /// </summary>
    public class TestRunResultGetAllRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestRunResultGetAllRequest>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TestRunResultGetAllRequestValidator" /> class.
        /// </summary>
        public TestRunResultGetAllRequestValidator()
        {
			//// Validates field Offset.
			RuleFor(x => x.Offset).GreaterThanOrEqualTo(0); 
			//// Validates field Limit.
			RuleFor(x => x.Limit).GreaterThanOrEqualTo(0);
			//// Validates field TestRunId.
			RuleFor(x => x.TestRunId).GreaterThan(0);
			//// Validates field TestRunItemId.
			RuleFor(x => x.TestRunItemId).GreaterThan(0);
		}

    }
}
