/*
 * Adds FluentValidation rules for paging, search and output format of an
 * ExploratoryTestGetAllRequest on top of the inherited base rules. Each text rule runs only when
 * NotNullOrWhitespace holds for its field, so empty optional fields pass.
 */
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;
using ralbeRio.Service.Entity.ExploratoryTesting.Test;

namespace ralbeRio.Service.Entity.Validation.ExploratoryTesting.Test
{
    public class ExploratoryTestGetAllRequestValidator : ProjectSpecificDtoRequestBaseValidator<ExploratoryTestGetAllRequest>
    {
        /// <summary>
        /// The OutputFormat rule calls this when validation runs, not during construction, so it
        /// needs to be assigned before Validate is called with a non-blank OutputFormat.
        /// </summary>
        public IOutputFormatValidator outputFormatValidator { get; set; }

        public ExploratoryTestGetAllRequestValidator()
        {
            RuleFor(x => x.Offset)
                .GreaterThanOrEqualTo(0);

            RuleFor(x => x.Limit)
                .GreaterThanOrEqualTo(0);

            // Letters, digits and whitespace only, so "Ids" passes and "Ids;" fails; the message
            // appends the rejected value.
            RuleFor(x => x.SearchWhere)
                .Matches(@"^[a-zA-Z0-9\s]+$")
                .WithMessage(MessagesForValidators.SearchWhereFieldMessage + " '{0}'.", x => x.SearchWhere)
                .When(t => NotNullOrWhitespace(t.SearchWhere));

            // Only checked when SearchWhere is exactly "Ids", case-sensitive; then SearchWhat must
            // end in a comma-separated integer list such as "1, 2,3".
            RuleFor(x => x.SearchWhat)
                .Matches(@"\s*\d+(\s*\,\s*\d+)*\s*$")
                .WithMessage(MessagesForValidators.SearchIdsMustBeIntegers)
                .When(t => NotNullOrWhitespace(t.SearchWhat) && t.SearchWhere == "Ids");

            RuleFor(t => t.OutputFormat)
                .Must(x => outputFormatValidator.OutputFormatIsValid(x))
                .WithMessage(MessagesForValidators.InvalidOutputFormatFieldMessage + " '{0}'", x => x.OutputFormat)
                .When(t => NotNullOrWhitespace(t.OutputFormat));
        }
    }
}
