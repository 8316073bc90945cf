/*
 * Validates a request to copy entities from one project to others. Entity codes must be in an
 * allowed set, and all project ids must be positive.
 */
using ZALNETIA.Common.Constants;
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Project.Synchronize;
using ralbeRio.Service.Entity.Validation.Common;
using System.Linq;

namespace ralbeRio.Service.Entity.Validation.UI.SyncProject
{
	public class ProjectSynchronizePostRequestValidator : BaseValidator<ProjectSynchronizePostRequest>
	{
		public ProjectSynchronizePostRequestValidator()
		{
			// Each code is converted with ToEntityCode and then looked up in
			// SynchronizeProject.AllowedEntities. An empty list passes, because All is true when
			// there are no elements.
			RuleFor(x => x.Entities)
				.Must(x => x.All(e => SynchronizeProject.AllowedEntities.Contains(e.EntityCode.ToEntityCode())));

			RuleFor(x => x.SourceProjectId)
				.GreaterThan(0);

			// The list needs at least one id, and every id must be above zero, so [4, 0] fails.
			RuleFor(x => x.DestinationProjectsIds)
				.NotEmpty()
				.Must(x => x.All(c => c > 0));
		}
	}
}
