/*
 * Validates traceability link requests. Adding and deleting both take a non-empty array of link
 * ids within a ProjectId. Criteria loads need the entity, the entity type and the project in the
 * filter settings, and a single load needs the link id.
 */
using ServiceStack.FluentValidation;
using welvoDor.Service.Entity.DTO.TraceabilityLink;
using welvoDor.Service.Entity.Validation.Common;

namespace welvoDor.Service.Entity.Validation.TraceabilityLink
{
    public class TraceabilityLinks_AddValidator : AuthenticationDataRequestValidator<TraceabilityLinks_Add>
    {
        public TraceabilityLinks_AddValidator()
        {
            RuleFor(r => r.TraceabilityLinkIds).NotNull();
            // A missing array passes this rule, so it is reported only by the NotNull rule above.
            RuleFor(r => r.TraceabilityLinkIds).Must(l => l == null || l.Length > 0);
            RuleFor(r => r.ProjectId).NotEmpty();
        }
    }

    public class TraceabilityLinks_DeleteValidator : AuthenticationDataRequestValidator<TraceabilityLinks_Delete>
    {
        public TraceabilityLinks_DeleteValidator()
        {
            RuleFor(r => r.TraceabilityLinkIds).NotNull();
            // Delete uses the same pair of rules as add, so an empty id array fails here and a
            // null one fails only NotNull.
            RuleFor(r => r.TraceabilityLinkIds).Must(l => l == null || l.Length > 0);
            RuleFor(r => r.ProjectId).NotEmpty();
        }
    }

    public class TraceabilityLinks_LoadByCriteriaValidator : AuthenticationDataRequestValidator<TraceabilityLinks_LoadByCriteria>
    {
        public TraceabilityLinks_LoadByCriteriaValidator()
        {
            RuleFor(r => r.TraceabilityLinkFilterSettings).NotNull();
            RuleFor(r => r.TraceabilityLinkFilterSettings.EntityId).NotEmpty();
            RuleFor(r => r.TraceabilityLinkFilterSettings.EntityTypeId).NotEmpty();
            // All three filter values must be non-empty. A filter with only ProjectId set fails
            // twice, once for EntityId and once for EntityTypeId.
            RuleFor(r => r.TraceabilityLinkFilterSettings.ProjectId).NotEmpty();
        }
    }

    public class TraceabilityLinks_LoadValidator : AuthenticationDataRequestValidator<TraceabilityLinks_Load>
    {
        public TraceabilityLinks_LoadValidator()
        {
            RuleFor(r => r.TraceabilityLinkId).NotEmpty();
        }
    }
}
