/*
 * Validates a test set patch request with FluentValidation rules declared in the constructor,
 * added to those of the base validator. Each scalar rule is guarded by its field's HasValue flag,
 * so fields the client left out are skipped and only supplied values must fit their length or
 * range.
 */
using ServiceStack.FluentValidation;
using AlmeVia.Service.Entity.TestSets.V1;
using AlmeVia.Service.Entity.Validation.Common;

namespace AlmeVia.Service.Entity.Validation.TestSet
{
    public class RequestTestSetPatchValidator : IdentifiableAndProjectSpecificDtoRequestBaseValidator<RequestTestSetPatch>
    {
        public RequestTestSetPatchValidator()
        {
            RuleFor(x => x.Title).Length(1,255).When(x=>x.TitleHasValue);

            RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0).When(x=>x.FolderIdHasValue);

            RuleFor(x => x.AssigneeUserId).GreaterThanOrEqualTo(0).When(x=>x.AssigneeUserIdHasValue);

            RuleFor(x => x.StatusCode).Length(1,100).When(x=>x.StatusCodeHasValue);

            // A zero minimum length lets a priority code be set to an empty string, which the
            // status code rule above rejects.
            RuleFor(x => x.PriorityCode).Length(0,100).When(x=>x.PriorityCodeHasValue);

            RuleFor(x => x.ExecutionType).Length(0,100).When(x=>x.ExecutionTypeHasValue);

            RuleFor(x => x.OwnerUserId).GreaterThanOrEqualTo(0).When(x=>x.OwnerUserIdHasValue);

            RuleFor(t => t.ActHrs).GreaterThanOrEqualTo(0).When(x=>x.ActHrsHasValue);

            RuleFor(t => t.EstHrs).GreaterThanOrEqualTo(0).When(x=>x.EstHrsHasValue);

            RuleFor(t => t.EstHrsRemaining).GreaterThanOrEqualTo(0).When(x=>x.EstHrsRemainingHasValue);

            // The When condition covers both bounds, so a supplied 150 fails while 0 and 100 pass.
            RuleFor(t => t.PctComplete).GreaterThanOrEqualTo(0).LessThanOrEqualTo(100).When(x=>x.PctCompleteHasValue);

            RuleFor(x => x.OriginalId).GreaterThanOrEqualTo(0).When(x=>x.OriginalIdHasValue);

            RuleFor(x => x.ImportId).GreaterThanOrEqualTo(0).When(x=>x.ImportIdHasValue);
            
            // This rule has no HasValue guard, and each custom field entry is checked by
            // CustomFieldValidator.
            RuleFor(t => t.CustomFields).SetCollectionValidator(new CustomFieldValidator());

        }
    }
}
