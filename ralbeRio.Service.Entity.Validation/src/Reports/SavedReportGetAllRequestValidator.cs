/*
 * Validates a saved-report get-all request using only the rules inherited from
 * ProjectSpecificDtoRequestBaseValidator, adding none of its own.
 */
using ralbeRio.Service.Entity.Reports;

namespace ralbeRio.Service.Entity.Validation.Reports
{
    public class SavedReportGetAllRequestValidator : ProjectSpecificDtoRequestBaseValidator<SavedReportGetAllRequest>
    {
        public SavedReportGetAllRequestValidator()
        {
        }
    }
}
