/*
 * Validates the get-all request's paging, filter and folder numbers and its optional output format
 * and search text, on top of the project-specific base rules. The output format check is handed to
 * an injected validator, while the search fields are checked with regular expressions.
 */
using ralbeRio.Service.Entity.UI.TestConfiguration;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.TestConfiguration
{
    /// <summary>
    /// Validators for <see cref="TestConfigurationGetAllRequest"/> 
    /// </summary>
    public class TestConfigurationGetAllRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestConfigurationGetAllRequest>
    {
        /// <summary>
        /// The rule below reads this property only when validation runs with a non-blank
        /// OutputFormat, so it must be assigned before then.
        /// </summary>
        public IOutputFormatValidator outputFormatValidator { get; set; }

        /// <summary>
        /// Initialize instance of <see cref="TestConfigurationGetAllRequestValidator"/>
        /// </summary>
        public TestConfigurationGetAllRequestValidator(): base()
        {
            // Each of these four numbers only has to be non-negative, so an Offset or Limit of 0
            // passes.
            RuleFor(x => x.Offset).GreaterThanOrEqualTo(0);
            RuleFor(x => x.Limit).GreaterThanOrEqualTo(0);
            RuleFor(x => x.FilterId).GreaterThanOrEqualTo(0);
            RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0);

            // Blank or null formats skip the check, and a rejected value is quoted back in the
            // message.
            RuleFor(t => t.OutputFormat).Must(x => outputFormatValidator.OutputFormatIsValid(x)).When(t => NotNullOrWhitespace(t.OutputFormat)).WithMessage(MessagesForValidators.InvalidOutputFormatFieldMessage + " '{0}'", x => x.OutputFormat);
            // SearchWhere may hold only letters, digits and whitespace: "Ids" passes, while "Ids;"
            // fails.
            RuleFor(x => x.SearchWhere).Matches("^[a-zA-Z0-9\\s]+$").When(t => NotNullOrWhitespace(t.SearchWhere)).WithMessage(MessagesForValidators.SearchWhereFieldMessage + " '{0}'.", x => x.SearchWhere); 
            // Applies only when SearchWhere is exactly "Ids" with that casing. The text must be
            // comma-separated unsigned integers with optional spaces: "1, 2,3" passes, but "1,,2"
            // and "-1" fail.
            RuleFor(x => x.SearchWhat).Matches(@"^\s*\d+(\s*\,\s*\d+)*\s*$").When(t => NotNullOrWhitespace(t.SearchWhat) && t.SearchWhere == "Ids").WithMessage(MessagesForValidators.SearchIdsMustBeIntegers);

        }
    }
}
