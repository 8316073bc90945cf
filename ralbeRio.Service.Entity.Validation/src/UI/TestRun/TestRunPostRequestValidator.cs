namespace ralbeRio.Service.Entity.Validation.UI.TestRun
{
    using ralbeRio.Service.Entity.Validation.Common;
	using ralbeRio.Service.Entity.UI.TestRun;
    using ServiceStack.FluentValidation;



    /// <summary>
    /// Validation for TestRunPostRequest.
    /// </summary>
    public class TestRunPostRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestRunPostRequest>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TestRunPostRequestValidator" /> class.
        /// </summary>
        public TestRunPostRequestValidator()
        {
			//// Validates field TestSetId.
			RuleFor(x => x.TestSetId).GreaterThanOrEqualTo(0).When(x => x.TestSetId.HasValue == true);
			//// Validates field TestId.
			RuleFor(x => x.TestId).GreaterThanOrEqualTo(0).When(x => x.TestId.HasValue == true);
			//// Validates field TestConfigId.
			RuleFor(x => x.TestConfigId).GreaterThanOrEqualTo(0).When(x => x.TestConfigId.HasValue == true); 
			//// Validates field ReleaseId.
			RuleFor(x => x.ReleaseId).GreaterThanOrEqualTo(0).When(x => x.ReleaseId.HasValue == true);
			//// Validates field RunByHostId.
			RuleFor(x => x.RunByHostId).GreaterThanOrEqualTo(0).When(x => x.RunByHostId.HasValue == true);
			//// Validates field ScheduleId.
			RuleFor(x => x.ScheduleId).GreaterThanOrEqualTo(0).When(x => x.ScheduleId.HasValue == true);
		}

    }
}
