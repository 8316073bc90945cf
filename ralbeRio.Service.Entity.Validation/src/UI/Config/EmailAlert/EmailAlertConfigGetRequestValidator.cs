/*
 * Validates email alert config fetch requests using only the project-specific base rules; this
 * class adds none.
 */
namespace ralbeRio.Service.Entity.Validation.UI.Config.EmailAlert
{
    public class EmailAlertConfigGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<Service.Entity.UI.EmailAlert.EmailAlertConfigGetRequest>
    {
        public EmailAlertConfigGetRequestValidator() : base()
        {

        }
    }
}
