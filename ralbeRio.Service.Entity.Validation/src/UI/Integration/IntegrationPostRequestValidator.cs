/*
 * Checks an integration create request field by field. It caps the lengths of the title, URL,
 * login and password, and it requires a type id.
 */
using System;
using ralbeRio.Service.Entity.UI.Integration;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Integration
{
    public class IntegrationPostRequestValidator : BaseValidator<IntegrationPostRequest>, IDtoValidator
    {
        public IntegrationPostRequestValidator()
        {
            RuleFor(x => x.Title).Length(0, 100);
            // Any TypeId other than Guid.Empty passes this rule.
            RuleFor(x => x.TypeId).NotEqual(Guid.Empty);
            RuleFor(x => x.URL).Length(0, 255);
            RuleFor(x => x.Login).Length(0, 100);
            RuleFor(x => x.Password).Length(0, 100);
        }
    }
}
