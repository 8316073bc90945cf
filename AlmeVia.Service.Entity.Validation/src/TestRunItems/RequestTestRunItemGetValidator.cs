/*
 * Rejects a negative Limit or Offset on test run item list requests; each rule runs only when its
 * nullable value is present, so null passes.
 */
using ServiceStack.FluentValidation;
using AlmeVia.Service.Entity.TestRunItems;
using AlmeVia.Service.Entity.Validation.Common;

namespace AlmeVia.Service.Entity.Validation.TestRunItems
{
	public class RequestTestRunItemGetValidator : ProjectSpecificDtoRequestBaseValidator<RequestTestRunItemGet>
	{
        public RequestTestRunItemGetValidator()
		{
			RuleFor(x => x.Limit).GreaterThanOrEqualTo(0).When(x => x.Limit.HasValue);
			RuleFor(x => x.Offset).GreaterThanOrEqualTo(0).When(x => x.Offset.HasValue);
		}
	}
}
