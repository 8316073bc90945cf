/*
 * Checks defect list queries: paging and id fields must not be negative, while release type,
 * output format and search text are checked only when NotNullOrWhitespace accepts them. Release
 * type and output format go to the two injected validators. The rule lambdas read these properties
 * at validation time, so the properties must be set before Validate runs.
 */
using System;
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Defect;

namespace ralbeRio.Service.Entity.Validation.UI.Defect
{
	/// <summary>
	/// Validator for UI DTO 'DefectDataGetRequest'
	/// </summary>
	public class DefectDataGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<DefectDataGetRequest>
	{
		/// <summary>
		/// Release Type validator
		/// </summary>
		public IReleaseTypeValidator releaseTypeValidator { get; set; }

		/// <summary>
		/// Output Format validator.
		/// </summary>
		public IOutputFormatValidator outputFormatValidator { get; set; }

		public DefectDataGetRequestValidator()
		{
			RuleFor(x => x.Offset).GreaterThanOrEqualTo(0);
			RuleFor(x => x.Limit).GreaterThanOrEqualTo(0);
			RuleFor(x => x.FilterId).GreaterThanOrEqualTo(0);
			RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0);
			// Unlike the other ids, -1 is allowed here; -2 fails.
			RuleFor(x => x.ReleaseId).GreaterThanOrEqualTo(-1);
			// The doubled braces leave a literal {0}, which is filled with the ReleaseType value.
			When(RuleFor(t => t.ReleaseType).Must(x => releaseTypeValidator.ValidReleaseType(x)), t => NotNullOrWhitespace(t.ReleaseType)).WithMessage($"{MessagesForValidators.InvalidReleaseTypeFieldMessage} '{{0}}'", x => x.ReleaseType);
			When(RuleFor(t => t.OutputFormat).Must(x => outputFormatValidator.OutputFormatIsValid(x)), t => NotNullOrWhitespace(t.OutputFormat)).WithMessage($"{MessagesForValidators.InvalidOutputFormatFieldMessage} '{{0}}'", x => x.OutputFormat);
			// The whole value must be letters, digits or whitespace, so 'Title 2' passes and 'a-b'
			// fails.
			When(RuleFor(x => x.SearchWhere).Matches(@"^[a-zA-Z0-9\s]+$"), t => NotNullOrWhitespace(t.SearchWhere)).WithMessage($"{MessagesForValidators.SearchWhereFieldMessage} '{{0}}'.", x => x.SearchWhere);
			// This rule runs only when SearchWhere is exactly 'Ids' (case-sensitive). ' 12, 7 ,3'
			// passes, while '12,,3' and '12,' fail.
			When(RuleFor(x => x.SearchWhat).Matches(@"^\s*\d+(\s*\,\s*\d+)*\s*$"), t => NotNullOrWhitespace(t.SearchWhat) && t.SearchWhere == "Ids").WithMessage(MessagesForValidators.SearchIdsMustBeIntegers);
		}
	}
}
