/*
 * Validates a report run request using only the rules inherited from
 * EntityIdAndProjectSpecificDtoRequestBaseValidator, adding none of its own.
 */
using ralbeRio.Service.Entity.Reports;

namespace ralbeRio.Service.Entity.Validation.Reports
{
    public class ReportRunRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ReportRunRequest>
    {
        public ReportRunRequestValidator()
        {
        }
    }
}
