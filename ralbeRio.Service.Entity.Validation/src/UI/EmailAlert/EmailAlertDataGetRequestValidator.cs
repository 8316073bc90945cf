/*
 * Adds no rules of its own, so only rules from its project-specific base class apply to
 * EmailAlertDataGetRequest.
 */
using ralbeRio.Service.Entity.UI.EmailAlert;

namespace ralbeRio.Service.Entity.Validation.UI.EmailAlert
{
    /// <summary>
    /// Validator for DTO 'EmailAlertDataGetRequest'
    /// </summary>
    public class EmailAlertDataGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<EmailAlertDataGetRequest>
    {
        public EmailAlertDataGetRequestValidator()
        { }
    }
}
