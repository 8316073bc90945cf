/*
 * Validates a request that creates a test set, adding to the rules of the project-specific base
 * validator. Unlike the patch validator, no rule here has a HasValue condition, so every listed
 * field is checked on each post.
 */
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.TestSets.V1;
using AlmeVia.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace AlmeVia.Service.Entity.Validation.TestSet
{
    public class RequestTestSetPostValidator:ProjectSpecificDtoRequestBaseValidator<RequestTestSetPost>
    {
        public RequestTestSetPostValidator()
        {
            RuleFor(x => x.Title).Length(1,255);
            RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0);
            RuleFor(x => x.AssigneeUserId).GreaterThanOrEqualTo(0);
            RuleFor(x => x.StatusCode).Length(1,100);
            RuleFor(x => x.PriorityCode).Length(0, 100);
            RuleFor(x => x.ExecutionType).Length(0,100);
            // The hour fields compare against 0f, so fractional values such as 0.5 pass and
            // negative values fail.
            RuleFor(t => t.ActHrs).GreaterThanOrEqualTo(0f);
            RuleFor(t => t.EstHrs).GreaterThanOrEqualTo(0f);
            RuleFor(t => t.EstHrsRemaining).GreaterThanOrEqualTo(0f);
            RuleFor(t => t.PctComplete).GreaterThanOrEqualTo(0).LessThanOrEqualTo(100);
            RuleFor(x => x.OriginalId).GreaterThanOrEqualTo(0);
            RuleFor(x => x.ImportId).GreaterThanOrEqualTo(0);
            // Custom field entries are checked one by one with the same CustomFieldValidator that
            // patches use.
            RuleFor(t => t.CustomFields).SetCollectionValidator(new CustomFieldValidator());
        }
    }
}
