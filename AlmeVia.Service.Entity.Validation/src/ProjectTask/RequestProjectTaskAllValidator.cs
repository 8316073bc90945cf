/*
 * Validates paging on the request for all project tasks: Limit and Offset must be zero or more
 * when supplied, and a null skips the check.
 */
using ServiceStack.FluentValidation;

namespace AlmeVia.Service.Entity.Validation.ProjectTask;

using Entity.ProjectTask;

public class RequestProjectTaskAllValidator : ProjectSpecificDtoRequestBaseValidator<RequestProjectTaskAll>
{
    public RequestProjectTaskAllValidator()
    {
        RuleFor(t => t.Limit).GreaterThanOrEqualTo(0).When(t => t.Limit.HasValue);
        RuleFor(t => t.Offset).GreaterThanOrEqualTo(0).When(t => t.Offset.HasValue);
    }
}
