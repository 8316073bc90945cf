/*
 * Rejects a delete-integration request whose Id is Guid.Empty, with the single rule registered in
 * the constructor.
 */
using ralbeRio.Service.Entity.UI.Integration;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Integration
{
    /// <summary>
    /// Validator for Delete Integration
    /// </summary>
    /// <seealso cref="BaseValidator{IntegrationDeleteRequest}" />
    /// <seealso cref="IDtoValidator" />
    public class IntegrationDeleteRequestValidator : BaseValidator<IntegrationDeleteRequest>, IDtoValidator
    {
        public IntegrationDeleteRequestValidator()
        {
            // Guid.Empty is the only Id this rule rejects, so any other Id passes here whether or
            // not such an integration exists.
            RuleFor(x => x.Id).NotEqual(System.Guid.Empty);
        }
    }
}
