/*
 * Validates requirement list requests on top of the project base rules. Paging and filter numbers
 * must be non-negative when present, and the release id may be -1 or higher. Text fields are
 * checked only when they hold non-whitespace text. Release type and output format are checked by
 * the two validator properties, which the rules call only when validation runs, so both must be
 * assigned by then.
 */
using ZALNETIA.Common.Extensions;

using ralbeRio.Service.Entity.UI.Requirement;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;

using ServiceStack.FluentValidation;
using static ralbeRio.Service.Entity.Validation.Common.MessagesForValidators;

namespace ralbeRio.Service.Entity.Validation.UI.Requirement
{
    public class RequirementGetAllRequestValidator : ProjectSpecificDtoRequestBaseValidator<RequirementGetAllRequest>
    {
        /// <summary>
        /// Must be set before validating any request whose ReleaseType is non-blank, because the
        /// Must predicate calls it directly.
        /// </summary>
        public IReleaseTypeValidator releaseTypeValidator { get; set; }
        public IOutputFormatValidator outputFormatValidator { get; set;  }

        public RequirementGetAllRequestValidator()
        {
            When(t => t.Limit.HasValue, () => RuleFor(t => t.Limit).GreaterThanOrEqualTo(0));

            When(t => t.Offset.HasValue, () => RuleFor(t => t.Offset).GreaterThanOrEqualTo(0));

            When(t => t.FilterId.HasValue, () => RuleFor(x => x.FilterId).GreaterThanOrEqualTo(0));

            // The bound is -1, so ReleaseId = -1 passes along with 0 and above, while -2 fails.
            RuleFor(x => x.ReleaseId).GreaterThanOrEqualTo(-1);

            When(t => NotNullOrWhitespace(t.ReleaseType), () => RuleFor(t => t.ReleaseType)
                                         .Must(x => releaseTypeValidator.ValidReleaseType(x))
                                         .WithMessage(InvalidReleaseTypeFieldMessage + " '{0}'", x => x.ReleaseType));
            When(t => NotNullOrWhitespace(t.OutputFormat), () => RuleFor(t => t.OutputFormat)
                                         .Must(x => outputFormatValidator.OutputFormatIsValid(x))
                                         .WithMessage(InvalidOutputFormatFieldMessage + " '{0}'", x => x.OutputFormat));
            // Only letters, digits and whitespace are allowed, so "Name Description" passes and
            // "Name_1" fails.
            When(t => NotNullOrWhitespace(t.SearchWhere), () => RuleFor(x => x.SearchWhere)
                                         .Matches(@"^[a-zA-Z0-9\s]+$")
                                         .WithMessage(SearchWhereFieldMessage + " '{0}'.", x => x.SearchWhere));
            // Checked only when SearchWhere is exactly "Ids": " 3, 15 ,7" passes, while "3,,7" or
            // "3;7" fails.
            When(t => NotNullOrWhitespace(t.SearchWhat) && t.SearchWhere == "Ids", () => RuleFor(x => x.SearchWhat)
                                         .Matches(@"^\s*\d+(\s*\,\s*\d+)*\s*$")
                                         .WithMessage(SearchIdsMustBeIntegers));
        }
    }
}
