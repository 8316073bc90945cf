/*
 * Validates a report delete request using only the rules inherited from
 * EntityIdAndProjectSpecificDtoRequestBaseValidator, adding none of its own.
 */
using ralbeRio.Service.Entity.Reports;

namespace ralbeRio.Service.Entity.Validation.Reports
{
    public class ReportDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ReportDeleteRequest>
    {
        public ReportDeleteRequestValidator()
        {
        }
    }
}
