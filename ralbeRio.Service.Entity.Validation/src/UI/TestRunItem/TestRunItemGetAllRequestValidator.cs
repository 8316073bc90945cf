namespace ralbeRio.Service.Entity.Validation.UI.TestRunItem
{
    using ralbeRio.Service.Entity.Validation.Common;
	using ralbeRio.Service.Entity.UI.TestRunItem;

    /// <summary>
    /// Validation for TestRunItemGetAllRequest.
    /// </summary>
    public class TestRunItemGetAllRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestRunItemGetAllRequest>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TestRunItemGetAllRequestValidator" /> class.
        /// </summary>
        public TestRunItemGetAllRequestValidator()
        {
			//// Validates field TestRunId.
			RuleFor(x => x.TestRunId).GreaterThan(0);
		}

    }
}
