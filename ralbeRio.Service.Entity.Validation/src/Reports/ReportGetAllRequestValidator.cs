/*
 * Validates a report get-all request using only the rules inherited from
 * ProjectSpecificDtoRequestBaseValidator, adding none of its own.
 */
using ralbeRio.Service.Entity.Reports;

namespace ralbeRio.Service.Entity.Validation.Reports
{
    public class ReportGetAllRequestValidator : ProjectSpecificDtoRequestBaseValidator<ReportGetAllRequest>
    {
        public ReportGetAllRequestValidator()
        {
        }
    }
}
