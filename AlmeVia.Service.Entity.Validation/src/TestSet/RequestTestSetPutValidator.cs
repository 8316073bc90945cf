/*
 * Validates a test set update request on top of the inherited base rules: text codes have bounded
 * lengths, and ids and hour figures must be non-negative.
 */
using ServiceStack.FluentValidation;

using AlmeVia.Service.Entity.TestSets.V1;
using AlmeVia.Service.Entity.Validation.Common;

namespace AlmeVia.Service.Entity.Validation.TestSet
{
    public class RequestTestSetPutValidator : IdentifiableAndProjectSpecificDtoRequestBaseValidator<RequestTestSetPut> 
    {
        public RequestTestSetPutValidator() {

            RuleFor(x => x.Title).Length(1, 255);
            RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0);
            RuleFor(x => x.AssigneeUserId).GreaterThanOrEqualTo(0);
            RuleFor(x => x.StatusCode).Length(1, 100);
            // Unlike Title and StatusCode, which need at least one character, priority and
            // execution type accept an empty string.
            RuleFor(x => x.PriorityCode).Length(0, 100);
            RuleFor(x => x.ExecutionType).Length(0, 100);
            RuleFor(x => x.OwnerUserId).GreaterThanOrEqualTo(0);
            RuleFor(t => t.ActHrs).GreaterThanOrEqualTo(0);
            RuleFor(t => t.EstHrs).GreaterThanOrEqualTo(0);
            RuleFor(t => t.EstHrsRemaining).GreaterThanOrEqualTo(0);
            // Both bounds are inclusive, so 0 and 100 pass and 101 fails.
            RuleFor(t => t.PctComplete).GreaterThanOrEqualTo(0).LessThanOrEqualTo(100);
            RuleFor(x => x.OriginalId).GreaterThanOrEqualTo(0);
            RuleFor(x => x.ImportId).GreaterThanOrEqualTo(0);
            // Each custom field entry is checked with CustomFieldValidator.
            RuleFor(t => t.CustomFields)
                .SetCollectionValidator(new CustomFieldValidator());
        }
    }
}
