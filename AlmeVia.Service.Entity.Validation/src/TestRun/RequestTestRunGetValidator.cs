/*
 * Rejects a negative Limit or Offset on test run list requests; a null value skips its rule, so
 * omitted paging passes.
 */
using ServiceStack.FluentValidation;
using AlmeVia.Service.Entity.TestRuns;
using AlmeVia.Service.Entity.Validation.Common;

namespace AlmeVia.Service.Entity.Validation.TestRun
{
	public class RequestTestRunGetValidator : ProjectSpecificDtoRequestBaseValidator<RequestTestRunGet>
	{
        public RequestTestRunGetValidator()
		{
			RuleFor(x => x.Limit).GreaterThanOrEqualTo(0).When(x => x.Limit.HasValue);
			RuleFor(x => x.Offset).GreaterThanOrEqualTo(0).When(x => x.Offset.HasValue);
		}
	}
}
