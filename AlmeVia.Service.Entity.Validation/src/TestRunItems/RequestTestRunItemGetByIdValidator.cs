using ServiceStack.FluentValidation;

using AlmeVia.Service.Entity.TestRunItems;
using AlmeVia.Service.Entity.Validation.Common;

namespace AlmeVia.Service.Entity.Validation.TestRunItems
{
	/// <summary>
	/// Validator for RequestTestRunItemGetById.
	/// Ensures ItemId is provided and valid.
	/// </summary>
	public class RequestTestRunItemGetByIdValidator : IdentifiableAndProjectSpecificDtoRequestBaseValidator<RequestTestRunItemGetById>
    {
        public RequestTestRunItemGetByIdValidator()
		{
			// Zero is rejected here, unlike the non-negative checks elsewhere, so ItemId must be
			// positive.
			RuleFor(x => x.ItemId).GreaterThan(0);
		}
	}
}
