/*
 * Validates a partial defect update in which each rule here runs only when its field is supplied,
 * so omitted values pass. Percent and hours arrive as text and must match patterns.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Defect;
using ralbeRio.Service.Entity.Validation.Common;

namespace ralbeRio.Service.Entity.Validation.UI.Defect
{
    public class DefectPatchRequestValidator : ProjectSpecificDtoRequestBaseValidator<DefectPatchRequest>
    {
        /// <summary>
        /// Accepts unsigned decimals with at least one digit, such as "5", "5." and ".25"; "-1" and
        /// "1e3" fail.
        /// </summary>
        private const string HrsRegExp = @"^([0-9]+[.]?[0-9]*|[0-9]*[.]?[0-9]+)$";

        public DefectPatchRequestValidator()
        {
            // Blank or null titles skip the check; any other title must be at most 1000
            // characters.
            this.RuleFor(x => x.Title).Length(0,1000).When(x => !string.IsNullOrWhiteSpace(x.Title));
            // Nullable ids are checked only when present, and then must be zero or more.
            this.RuleFor(x => x.AssigneeUserId).GreaterThanOrEqualTo(0).When(x => x.AssigneeUserId.HasValue);
            this.RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0).When(x => x.FolderId.HasValue);
            // Allows leading zeros before 0–100, so "007" and "100" pass, while "101" and "50.5"
            // fail.
            this.RuleFor(x => x.PctComplete).Matches(@"^([0]*[0-9]|[0]*[1-9][0-9]|[0]*100)$").When(x => !string.IsNullOrEmpty(x.PctComplete)).WithMessage(MessagesForValidators.PctCompleteFieldMessage);
            this.RuleFor(x => x.OriginalId).GreaterThanOrEqualTo(0).When(x => x.OriginalId.HasValue); ;
            this.RuleFor(x => x.OwnerUserId).GreaterThanOrEqualTo(0).When(x => x.OwnerUserId.HasValue); ;
            // The second argument passes the field name into the shared hours message.
            this.RuleFor(x => x.ActHrs).Matches(HrsRegExp).When(x => !string.IsNullOrEmpty(x.ActHrs)).WithMessage(MessagesForValidators.HrsFieldMessage, x => "ActHrs");
            this.RuleFor(x => x.EstHrs).Matches(HrsRegExp).When(x => !string.IsNullOrEmpty(x.EstHrs)).WithMessage(MessagesForValidators.HrsFieldMessage, x => "EstHrs");
            this.RuleFor(x => x.EstHrsRemaining).Matches(HrsRegExp).When(x => !string.IsNullOrEmpty(x.EstHrsRemaining)).WithMessage(MessagesForValidators.HrsFieldMessage, x => "EstHrsRemaining");
        }
    }
}
