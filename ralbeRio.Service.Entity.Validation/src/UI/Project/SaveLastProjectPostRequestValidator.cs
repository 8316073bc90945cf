using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Project;

namespace ralbeRio.Service.Entity.Validation.UI.Project
{
    /// <summary>
    /// Validator for saving last project
    /// </summary>
    public class SaveLastProjectPostRequestValidator : BaseValidator<SaveLastProjectPostRequest>
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public SaveLastProjectPostRequestValidator()
        {
            // The project id must be positive; 0 is rejected, unlike the base project checks.
            RuleFor(x => x.ProjectId).GreaterThan(0);
        }
    }
}
