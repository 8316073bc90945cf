/*
 * Adds bounds on a report save request's numeric ids to the inherited project rules, and requires
 * a non-empty report name.
 */
using ralbeRio.Service.Entity.Reports;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.Reports
{
    public class ReportSaveRequestValidator : ProjectSpecificDtoRequestBaseValidator<ReportSaveRequest>
    {
        public ReportSaveRequestValidator()
        {
            RuleFor(x => x.ReportId).GreaterThanOrEqualTo(0);
            RuleFor(x => x.TemplateId).GreaterThanOrEqualTo(0);
            // Only FormProjectId admits -1, and only ReleaseId rejects 0, which ReportId,
            // TemplateId and FilterId accept.
            RuleFor(x => x.FormProjectId).GreaterThanOrEqualTo(-1);
            RuleFor(x => x.ReleaseId).GreaterThan(0);
            RuleFor(x => x.FilterId).GreaterThanOrEqualTo(0);
            RuleFor(x => x.ReportName).NotEmpty();
        }
    }
}
