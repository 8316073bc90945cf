/*
 * Validates ReportReleasesRequest through the inherited base rules only; this constructor
 * registers nothing.
 */
using ralbeRio.Service.Entity.Reports.FieldValues;

namespace ralbeRio.Service.Entity.Validation.Reports.FieldValues
{
    public class ReportReleasesRequestValidator : ProjectSpecificDtoRequestBaseValidator<ReportReleasesRequest>
    {
        public ReportReleasesRequestValidator()
        {
            
        }
    }
}
