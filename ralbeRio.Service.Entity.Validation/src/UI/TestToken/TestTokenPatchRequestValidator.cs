/*
 * Validates token patch requests by running the item validator below over each entry in the Tokens
 * collection.
 */
using ralbeRio.Service.Entity.UI.TestToken;
using ralbeRio.Service.Entity.Validation.Common;

namespace ralbeRio.Service.Entity.Validation.UI.TestToken
{
    public class TestTokenPatchRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestTokenPatchRequest>
    {
		public TestTokenPatchRequestValidator()
		{
			RuleFor(customer => customer.Tokens).SetCollectionValidator(new OrderValidator());
		}
    }

	public class OrderValidator : BaseValidator<TestTokenInfo>
	{
		public OrderValidator()
		{
			// A token name must be non-blank; the caps of 100 characters for names and 1000 for
			// values apply only to non-blank text.
			RuleFor(x => x.TokenName).Must(NotNullOrWhitespace).WithMessage(MessagesForValidators.TokenNameFieldMessage);
			RuleFor(x => x.TokenValue).Length(0, 1000).When(x => NotNullOrWhitespace(x.TokenValue));
			RuleFor(x => x.TokenName).Length(1, 100).When(x => NotNullOrWhitespace(x.TokenName));
		}
	}
}
