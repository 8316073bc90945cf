/*
 * Validates token post requests: the name must be non-blank and 1 to 100 characters, and the value
 * at most 1000.
 */
using ralbeRio.Service.Entity.UI.TestToken;
using ralbeRio.Service.Entity.Validation.Common;


namespace ralbeRio.Service.Entity.Validation.UI.TestToken
{
    public class TestTokenPostRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<
        TestTokenPostRequest>
    {
        public TestTokenPostRequestValidator()
        {
	        RuleFor(x => x.TokenName).Must(NotNullOrWhitespace).WithMessage(MessagesForValidators.TokenNameFieldMessage);
	        RuleFor(x => x.TokenValue).Length(0, 1000);
	        // Applies only to non-blank names, so a blank name gets just the name message.
	        RuleFor(x => x.TokenName).Length(1, 100).When(x => NotNullOrWhitespace(x.TokenName));
        }
    }
}
