/*
 * Validates a request for the child releases of one parent release. It adds checks on the paging,
 * filter, release, parent and search fields to the base validator's project rules.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Release;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;

namespace ralbeRio.Service.Entity.Validation.UI.Release
{
    public class ReleaseGetChildrenRequestValidator : ProjectSpecificDtoRequestBaseValidator<ReleaseGetChildrenRequest>
    {
        /// <summary>
        /// These are read only when a rule runs, so releaseTypeValidator must be set beforehand for
        /// the release type check.
        /// </summary>
        public IReleaseTypeValidator releaseTypeValidator { get; set; }
        public IOutputFormatValidator outputFormatValidator { get; set; }

        public ReleaseGetChildrenRequestValidator()
        {
            RuleFor(t => t.Limit).GreaterThanOrEqualTo(0).When(t => t.Limit != null);
            RuleFor(t => t.Offset).GreaterThanOrEqualTo(0).When(t => t.Offset != null);
            RuleFor(x => x.FilterId).GreaterThanOrEqualTo(0).When(t => t.FilterId != null);
            RuleFor(x => x.ReleaseId).GreaterThanOrEqualTo(0);
            // The parent id must be strictly positive, so 0 fails here, whereas ReleaseId above
            // accepts 0.
            RuleFor(x => x.ParentReleaseId).GreaterThan(0);
            RuleFor(t => t.ReleaseType)
                .Must(x => releaseTypeValidator.ValidReleaseType(x))
                .When(t => NotNullOrWhitespace(t.ReleaseType))
                .WithMessage($"{MessagesForValidators.InvalidReleaseTypeFieldMessage} '{{0}}'", x => x.ReleaseType);
            
            RuleFor(x => x.SearchWhere)
                .Matches(@"^[a-zA-Z0-9\s]+$")
                .When(t => NotNullOrWhitespace(t.SearchWhere))
                .WithMessage($"{MessagesForValidators.SearchWhereFieldMessage} '{{0}}'.", x => x.SearchWhere);

            RuleFor(x => x.SearchWhat)
                .Matches(@"^\s*\d+(\s*\,\s*\d+)*\s*$")
                .When(t => NotNullOrWhitespace(t.SearchWhat) && t.SearchWhere == "Ids")
                .WithMessage(MessagesForValidators.SearchIdsMustBeIntegers);
        }
    }
}
