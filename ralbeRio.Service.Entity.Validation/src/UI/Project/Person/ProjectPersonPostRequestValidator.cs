using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI.Project.Person;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;

namespace ralbeRio.Service.Entity.Validation.UI.Project.Person
{
    /// <summary>
    /// Validates ProjectPersonPostRequest
    /// </summary>
    public class ProjectPersonPostRequestValidator : ProjectSpecificDtoRequestBaseValidator<ProjectPersonPostRequest>
    {
        #region Methods
        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectPersonPostRequestValidator"/> class.
        /// </summary>
        public ProjectPersonPostRequestValidator()
        {
            // Id and SecurityGroupId are checked separately, so a request with both at zero
            // reports two failures; rules from the project-specific base validator also run for
            // this request.
            RuleFor(x => x.Id).GreaterThan(0);
            // The member must be tied to a real security group, so zero or negative ids are
            // rejected rather than falling back to a default group.
            RuleFor(x => x.SecurityGroupId).GreaterThan(0);
        }
        #endregion
    }
}
