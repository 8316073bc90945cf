/*
 * Checks a partial-update request where every field is optional: each rule carries a When guard,
 * so an omitted, null or blank field skips its rule and passes.
 */
using ralbeRio.Service.Entity.UI.Integration;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Integration
{
    /// <summary>
    /// Validator for Patch Integration
    /// </summary>
    /// <seealso cref="BaseValidator{IntegrationPatchRequest}" />
    /// <seealso cref="IDtoValidator" />
    public class IntegrationPatchRequestValidator : BaseValidator<IntegrationPatchRequest>, IDtoValidator
    {
        public IntegrationPatchRequestValidator()
        {
            // Blank titles never reach Length, so its minimum of 0 has no effect; in effect only a
            // title of 101 or more characters fails.
            RuleFor(x => x.Title).Length(0, 100).When(x => !string.IsNullOrWhiteSpace(x.Title));
            // A null TypeId passes, but a supplied one must not be Guid.Empty.
            RuleFor(x => x.TypeId).NotEqual(System.Guid.Empty).When(x => x.TypeId.HasValue);
            // URL allows up to 255 characters, while Title, Login and Password allow 100.
            RuleFor(x => x.URL).Length(0, 255).When(x => !string.IsNullOrWhiteSpace(x.URL));
            RuleFor(x => x.Login).Length(0, 100).When(x => !string.IsNullOrWhiteSpace(x.Login));
            RuleFor(x => x.Password).Length(0, 100).When(x => !string.IsNullOrWhiteSpace(x.Password));
        }
    }
}
