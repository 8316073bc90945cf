/*
 * Validates creation of a test automation record: the agent is required and must be a known test
 * agent, text fields are length-capped, and the timeout must not be negative.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity;
using ralbeRio.Service.Entity.Validation.Common;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.Validation.UI.TestAutomations {
	public class TestAutomationsPostRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ralbeRio.Service.Entity.UI.TestAutomations.TestAutomationsPostRequest> {

		public TestAutomationsPostRequestValidator() {
			// WithMessage sets the text for the Must check only. An empty agent still fails
			// NotEmpty with that rule's default message.
			RuleFor(x => x.Agent).NotEmpty().Must(x => TestAgents.IsValidAgent(x)).WithMessage(MessagesForValidators.AgentFieldMessage, x => x.Agent);
			RuleFor(x => x.Agent).Length(1, 2000).When(x => BaseValidator<ralbeRio.Service.Entity.UI.TestAutomations.TestAutomationsPostRequest>.NotNullOrWhitespace(x.Agent));
			// With no When guard, these caps still let a null field through, because
			// FluentValidation's length check skips null values. Omitted optional fields therefore
			// pass.
			RuleFor(x => x.CustomArgs).Length(0, 2000);
			RuleFor(x => x.EntryPoint).Length(0, 255);
			RuleFor(x => x.ReportType).Length(0, 255);
			RuleFor(x => x.StartClass).Length(0, 255);
			RuleFor(x => x.TestCase).Length(0, 255);
			RuleFor(x => x.TestFixture).Length(0, 255);
			RuleFor(x => x.TestSuite).Length(0, 255);
			RuleFor(x => x.Title).Length(0, 255);
			RuleFor(x => x.TimeOut).GreaterThanOrEqualTo(0);
			RuleFor(t => t.FileName).Length(0, 255).WithMessage(MessagesForValidators.FileNameFieldMessage);
		}
	}
}
