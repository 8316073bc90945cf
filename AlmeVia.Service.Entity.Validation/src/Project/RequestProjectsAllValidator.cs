/*
 * Rejects negative paging values on RequestProjectsAll, where Limit and Offset are both optional
 * and are checked only when a value is present.
 */
using ServiceStack.FluentValidation;
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.Projects;

namespace AlmeVia.Service.Entity.Validation.Project
{
  public class RequestProjectsAllValidator : BaseValidator<RequestProjectsAll>, IDtoValidator
  {
    public RequestProjectsAllValidator()
    {
      // A null Limit passes, 0 passes and -1 fails.
      RuleFor(t => t.Limit).GreaterThanOrEqualTo(0).When(t => t.Limit.HasValue);
      RuleFor(t => t.Offset).GreaterThanOrEqualTo(0).When(t => t.Offset.HasValue);
    }
  }
}
