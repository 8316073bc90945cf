/*
 * Checks a test-set listing request: offset, limit, filter and folder ids must be non-negative,
 * and ReleaseId may go down to -1. Optional text fields are checked only when non-blank. Release
 * type and output format are judged by the injected validator objects, while the search fields are
 * checked by regular expressions.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.TestSet;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;

namespace ralbeRio.Service.Entity.Validation.UI.TestSet
{
	public class TestSetGetAllRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestSetGetAllRequest>
	{
		/// <summary>
		/// Both validators are read inside the rule lambdas when validation runs, not at
		/// construction, so they must be assigned before Validate is called.
		/// </summary>
		public IReleaseTypeValidator releaseTypeValidator { get; set; }
		public IOutputFormatValidator outputFormatValidator { get; set; }

		public TestSetGetAllRequestValidator()
		{
			RuleFor(x => x.Offset).GreaterThanOrEqualTo(0);
			RuleFor(x => x.Limit).GreaterThanOrEqualTo(0);
			RuleFor(x => x.FilterId).GreaterThanOrEqualTo(0);
			RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0);
			RuleFor(x => x.ReleaseId).GreaterThanOrEqualTo(-1);

			RuleFor(t => t.ReleaseType)
				.Must(x => releaseTypeValidator.ValidReleaseType(x)).When(t => NotNullOrWhitespace(t.ReleaseType))
				.WithMessage($"{MessagesForValidators.InvalidReleaseTypeFieldMessage} '{{0}}'", x => x.ReleaseType);

			RuleFor(x => x.SearchWhere)
				.Matches("^[a-zA-Z0-9\\s]+$").When(t => NotNullOrWhitespace(t.SearchWhere))
				.WithMessage($"{MessagesForValidators.SearchWhereFieldMessage} '{{0}}'.", x => x.SearchWhere);

			// Runs only when SearchWhere is exactly "Ids", case-sensitive. It accepts comma lists
			// such as " 1, 22 ,3 " but rejects "1,,2".
			RuleFor(x => x.SearchWhat)
				.Matches("^\\s*\\d+(\\s*\\,\\s*\\d+)*\\s*$").When(t => NotNullOrWhitespace(t.SearchWhat) && t.SearchWhere == "Ids")
				.WithMessage(MessagesForValidators.SearchIdsMustBeIntegers);

			RuleFor(t => t.OutputFormat)
				.Must(x => outputFormatValidator.OutputFormatIsValid(x)).When(t => NotNullOrWhitespace(t.OutputFormat))
				.WithMessage($"{MessagesForValidators.InvalidOutputFormatFieldMessage} '{{0}}'", x => x.OutputFormat);
		}
	}
}
