/*
 * Holds the validation rules for a paged, filterable request that lists releases, added on top of
 * its base validator's project rules. Paging and filter numbers must not be negative. Release type
 * and output format go to the two injected validators when given, and the search fields must match
 * patterns.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Release;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;

namespace ralbeRio.Service.Entity.Validation.UI.Release
{
    public class ReleaseGetAllRequestValidator : ProjectSpecificDtoRequestBaseValidator<ReleaseGetAllRequest>
    {
        /// <summary>
        /// The rule lambdas read these properties when a request is validated, so they must be set
        /// before that for any request with a non-blank release type or output format.
        /// </summary>
        public IReleaseTypeValidator releaseTypeValidator { get; set; }
        public IOutputFormatValidator outputFormatValidator { get; set; }

        public ReleaseGetAllRequestValidator()
        {
            RuleFor(t => t.Limit).GreaterThanOrEqualTo(0).When(t => t.Limit != null);
            RuleFor(t => t.Offset).GreaterThanOrEqualTo(0).When(t => t.Offset != null);
            RuleFor(x => x.FilterId).GreaterThanOrEqualTo(0).When(t => t.FilterId != null);
            // This rule has no presence condition, unlike the three above, and it accepts zero.
            RuleFor(x => x.ReleaseId).GreaterThanOrEqualTo(0);

            RuleFor(t => t.ReleaseType)
                .Must(x => releaseTypeValidator.ValidReleaseType(x))
                .When(t => NotNullOrWhitespace(t.ReleaseType))
                .WithMessage($"{Validation.Common.MessagesForValidators.InvalidReleaseTypeFieldMessage} '{{0}}'", x => x.ReleaseType);

            RuleFor(t => t.OutputFormat)
                .Must(x => outputFormatValidator.OutputFormatIsValid(x))
                .When(t => NotNullOrWhitespace(t.OutputFormat))
                .WithMessage($"{Validation.Common.MessagesForValidators.InvalidOutputFormatFieldMessage} '{{0}}'", x => x.OutputFormat);

            RuleFor(x => x.SearchWhere)
                .Matches(@"^[a-zA-Z0-9\s]+$")
                .When(t => NotNullOrWhitespace(t.SearchWhere))
                .WithMessage($"{Validation.Common.MessagesForValidators.SearchWhereFieldMessage} '{{0}}'.", x => x.SearchWhere);

            // This rule runs only when SearchWhere is exactly "Ids". For example, " 1, 22 ,3 "
            // passes, while "1,,2" or "-5" fails.
            RuleFor(x => x.SearchWhat)
                .Matches(@"^\s*\d+(\s*\,\s*\d+)*\s*$")
                .When(t => NotNullOrWhitespace(t.SearchWhat) && t.SearchWhere == "Ids")
                .WithMessage(Validation.Common.MessagesForValidators.SearchIdsMustBeIntegers);
        }
    }
}
