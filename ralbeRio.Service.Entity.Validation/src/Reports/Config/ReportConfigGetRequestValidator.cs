using ralbeRio.Service.Entity.Reports.Config;

namespace ralbeRio.Service.Entity.Validation.Reports.Config
{
    public class ReportConfigGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<ReportConfigGetRequest>
    {
        /// <summary>
        /// Validates ReportConfigGetRequest through the inherited base rules only; this constructor
        /// registers nothing.
        /// </summary>
        public ReportConfigGetRequestValidator()
        {
                
        }
    }
}
