namespace ralbeRio.Service.Entity.Validation.UI.TestRunItem
{
    using ralbeRio.Service.Entity.Validation.Common;
	using ralbeRio.Service.Entity.UI.TestRunItem;

    /// <summary>
    /// Validation for TestRunItemGetByIdRequest.
    /// </summary>
    public class TestRunItemGetByIdRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestRunItemGetByIdRequest>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TestRunItemGetByIdRequestValidator" /> class.
        /// </summary>
        public TestRunItemGetByIdRequestValidator()
        {
			//// Validates field TestRunId.
			RuleFor(x => x.TestRunId).GreaterThan(0);
		}

    }
}
