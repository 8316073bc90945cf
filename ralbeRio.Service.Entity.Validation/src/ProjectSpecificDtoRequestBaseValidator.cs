#region

using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;
using ServiceStack.FluentValidation;

#endregion

namespace ralbeRio.Service.Entity.Validation
{
    /// <summary>
    /// ProjectId must be positive and in the allowed projects; ProjectValidator must be set before
    /// validation runs.
    /// </summary>
    public class ProjectSpecificDtoRequestBaseValidator<T> : BaseValidator<T>, IDtoValidator where T : IProjectSpecificDto
    {
        public ProjectSpecificDtoRequestBaseValidator()
        {
            RuleFor(x => x.ProjectId).GreaterThan(0);

            // Skipped for non-positive ids so a bad id reports only the GreaterThan failure, not
            // an access error too.
            RuleFor(x => x.ProjectId).Must(x => ProjectValidator.ProjectInAllowedProjects(x))
                .When(x => x.ProjectId > 0)
                .WithMessage(Common.MessagesForValidators.ProjectAccessMessage + @" '{0}'.", x => x.ProjectId);
        }

        public IProjectValidator ProjectValidator { get; set; }

        /// <summary>
        /// True when the current user may access the project (see IProjectValidator); used by rules on
        /// other project ids of a request, such as a target project.
        /// </summary>
        protected bool ProjectInAllowedProjects(int projectId) => ProjectValidator.ProjectInAllowedProjects(projectId);
    }
}
