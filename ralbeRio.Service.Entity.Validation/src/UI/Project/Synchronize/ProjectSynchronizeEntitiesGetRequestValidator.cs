/*
 * Checks a synchronize request's source project id and its list of destination project ids.
 * System.Linq supplies the All call used for the per-element check.
 */
using System.Linq;
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Project.Synchronize;

namespace ralbeRio.Service.Entity.Validation.UI.Project.Synchronize
{
    /// <summary>
    /// Validator for <see cref="ProjectSynchronizeEntitiesGetRequest"/>
    /// </summary>
    public class ProjectSynchronizeEntitiesGetRequestValidator : BaseValidator<ProjectSynchronizeEntitiesGetRequest>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ProjectSynchronizeEntitiesGetRequestValidator()
        {
            RuleFor(x => x.SourceProjectId).GreaterThan(0);
            // NotEmpty rejects an empty list, and Must passes only when every id is above zero, so
            // [3, 0] fails.
            RuleFor(x => x.DestinationProjectsIds).NotEmpty().Must(
                x => x.All(p => p > 0));
        }
    }
}
