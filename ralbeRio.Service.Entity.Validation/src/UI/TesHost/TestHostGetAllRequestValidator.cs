/*
 * Validates test host listing requests. Paging and filter numbers must not be negative. An output
 * format and a search field are checked only when present, and search text is checked only when
 * the search field is exactly "Ids".
 */
using ralbeRio.Service.Entity.UI.TestHost;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;
using ServiceStack.FluentValidation;


namespace ralbeRio.Service.Entity.Validation.UI.TesHost
{
    public class TestHostGetAllRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestHostGetAllRequest>
    {
        /// <summary>
        /// This validator is read inside the lambda only at validation time. It must therefore be
        /// assigned before a request with an output format is validated.
        /// </summary>
        public IOutputFormatValidator outputFormatValidator { get; set; }

        public TestHostGetAllRequestValidator()
        {
            RuleFor(x => x.Offset).GreaterThanOrEqualTo(0);
            RuleFor(x => x.Limit).GreaterThanOrEqualTo(0);
            RuleFor(x => x.FilterId).GreaterThanOrEqualTo(0);


            When(t => NotNullOrWhitespace(t.OutputFormat), () =>
            {
                // The escaped '{{0}}' in the message becomes a '{0}' placeholder, which is filled
                // with the rejected output format.
                RuleFor(t => t.OutputFormat)
                    .Must(x => outputFormatValidator.OutputFormatIsValid(x)).WithMessage($"{ MessagesForValidators.InvalidOutputFormatFieldMessage} '{{0}}'", t => t.OutputFormat);
            });

            When(t => NotNullOrWhitespace(t.SearchWhere), () => {
                // Only letters, digits and whitespace are allowed, so "Ids" passes and "Ids;"
                // fails.
                RuleFor(x => x.SearchWhere).Matches(@"^[a-zA-Z0-9\s]+$").WithMessage($"{ MessagesForValidators.SearchWhereFieldMessage} '{{0}}'.", x => x.SearchWhere);
            });


            // The comparison is exact and case-sensitive, so "ids" does not turn on the id-list
            // check.
            When(t => NotNullOrWhitespace(t.SearchWhat) && t.SearchWhere == "Ids", () => {
                // A comma-separated integer list with optional spaces passes, such as " 1, 22 ,3
                // ". Values such as "1,,2" or "1a" fail.
                RuleFor(x => x.SearchWhat).Matches(@"^\s*\d+(\s*\,\s*\d+)*\s*$").WithMessage(MessagesForValidators.SearchIdsMustBeIntegers);
            });
        }
    }
}
