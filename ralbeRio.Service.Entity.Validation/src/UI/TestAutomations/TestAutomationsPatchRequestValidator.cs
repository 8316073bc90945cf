/*
 * Validates a partial update of a test automation record, where any field may be left out. Each
 * field rule runs only when that field was supplied (a non-null agent, or a string passing the
 * base's NotNullOrWhitespace check). The agent must be a known test agent and 1 to 2000 characters
 * long. Free-text fields are capped at 2000 or 255 characters, and the automation id and any given
 * timeout must not be negative.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity;
using ralbeRio.Service.Entity.Validation.Common;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.Validation.UI.TestAutomations {
	public class TestAutomationsPatchRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ralbeRio.Service.Entity.UI.TestAutomations.TestAutomationsPatchRequest> {

		public TestAutomationsPatchRequestValidator() {
			// The null guard lets a patch leave the agent unchanged. WithMessage replaces only the
			// Must failure text and passes the rejected agent value as a format argument.
			RuleFor(x => x.Agent).Must(x => TestAgents.IsValidAgent(x)).When(x => x.Agent != null).WithMessage(MessagesForValidators.AgentFieldMessage, x => x.Agent);
			RuleFor(x => x.Agent).Length(1, 2000).When(x => BaseValidator<ralbeRio.Service.Entity.UI.TestAutomations.TestAutomationsPatchRequest>.NotNullOrWhitespace(x.Agent));
			RuleFor(x => x.CustomArgs).Length(0, 2000).When(x => BaseValidator<ralbeRio.Service.Entity.UI.TestAutomations.TestAutomationsPatchRequest>.NotNullOrWhitespace(x.CustomArgs));
			RuleFor(x => x.EntryPoint).Length(0, 255).When(x => BaseValidator<ralbeRio.Service.Entity.UI.TestAutomations.TestAutomationsPatchRequest>.NotNullOrWhitespace(x.EntryPoint));
			RuleFor(x => x.ReportType).Length(0, 255).When(x => BaseValidator<ralbeRio.Service.Entity.UI.TestAutomations.TestAutomationsPatchRequest>.NotNullOrWhitespace(x.ReportType));
			RuleFor(x => x.StartClass).Length(0, 255).When(x => BaseValidator<ralbeRio.Service.Entity.UI.TestAutomations.TestAutomationsPatchRequest>.NotNullOrWhitespace(x.StartClass));
			RuleFor(x => x.TestCase).Length(0, 255).When(x => BaseValidator<ralbeRio.Service.Entity.UI.TestAutomations.TestAutomationsPatchRequest>.NotNullOrWhitespace(x.TestCase));
			RuleFor(x => x.TestFixture).Length(0, 255).When(x => BaseValidator<ralbeRio.Service.Entity.UI.TestAutomations.TestAutomationsPatchRequest>.NotNullOrWhitespace(x.TestFixture));
			RuleFor(x => x.TestSuite).Length(0, 255).When(x => BaseValidator<ralbeRio.Service.Entity.UI.TestAutomations.TestAutomationsPatchRequest>.NotNullOrWhitespace(x.TestSuite));
			RuleFor(x => x.Title).Length(0, 255).When(x => BaseValidator<ralbeRio.Service.Entity.UI.TestAutomations.TestAutomationsPatchRequest>.NotNullOrWhitespace(x.Title));
			// This rule has no When guard, so an automation id of -1 fails even in a patch that
			// sets nothing else.
			RuleFor(x => x.AutomationId).GreaterThanOrEqualTo(0);
			// A missing timeout means no change, so the lower bound is checked only when a value
			// is present. A value of 0 passes.
			RuleFor(x => x.TimeOut).GreaterThanOrEqualTo(0).When(x => x.TimeOut.HasValue);
			RuleFor(t => t.FileName).Length(0, 255).When(x => BaseValidator<ralbeRio.Service.Entity.UI.TestAutomations.TestAutomationsPatchRequest>.NotNullOrWhitespace(x.FileName));
		}
	}
}
