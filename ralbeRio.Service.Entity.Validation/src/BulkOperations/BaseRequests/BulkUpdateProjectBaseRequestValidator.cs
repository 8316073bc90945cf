/*
 * Adds target-project rules to the inherited id and project checks: TargetProjectId must be above
 * zero and must then be an allowed project.
 */
namespace ralbeRio.Service.Entity.Validation.BulkOperations.BaseRequests
{
    using ralbeRio.Service.Entity.BulkOperations.BaseRequests;
    using ralbeRio.Service.Entity.Validation.Common;

    public class BulkUpdateProjectBaseRequestValidator<T> : IdsAndProjectSpecificDtoRequestBaseValidator<T> where T : BulkUpdateProjectBaseRequest
    {
        public BulkUpdateProjectBaseRequestValidator()
        {
            RuleFor(x => x.TargetProjectId).GreaterThan(0);

            // The When guard keeps a zero or negative target to the single GreaterThan error, and
            // for target 7 the message ends with '7'.
            RuleFor(x => x.TargetProjectId)
                .Must(x => base.ProjectInAllowedProjects(x))
                .When(x => x.TargetProjectId > 0)
                .WithMessage(string.Format("{0} '{{0}}'.", MessagesForValidators.ProjectAccessMessage), x => x.TargetProjectId);
        }
    }
}
