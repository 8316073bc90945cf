/*
 * Checks a request for a filtered, paged list. Paging and id fields must be non-negative. The
 * optional release type, output format and search fields are checked only when they are not blank.
 * Release type and output format are judged by the two validator properties.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Test;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;
using ZALNETIA.Common.Extensions;

namespace ralbeRio.Service.Entity.Validation.UI.Test
{
    public class TestGetAllRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestGetAllRequest>
    {
        /// <summary>
        /// These are assigned from outside, not in the constructor. The rule lambdas read them at
        /// validation time, so they must be set before validating a request whose release type or
        /// output format is not blank.
        /// </summary>
        public IReleaseTypeValidator releaseTypeValidator { get; set; }
        public IOutputFormatValidator outputFormatValidator { get; set; }

        public TestGetAllRequestValidator()
        {
            RuleFor(x => x.Offset).GreaterThanOrEqualTo(0);
            RuleFor(x => x.Limit).GreaterThanOrEqualTo(0);
            RuleFor(x => x.FilterId).GreaterThanOrEqualTo(0);
            RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0);
            // Unlike the other ids, -1 is accepted here, so only values of -2 or lower fail.
            RuleFor(x => x.ReleaseId).GreaterThanOrEqualTo(-1);
            When(t => NotNullOrWhitespace(t.ReleaseType), () =>
                    RuleFor(t => t.ReleaseType).Must(x => releaseTypeValidator.ValidReleaseType(x))
                    .WithMessage(($"{MessagesForValidators.InvalidReleaseTypeFieldMessage} '{{0}}'"), x => x.ReleaseType));

            When(t => NotNullOrWhitespace(t.OutputFormat), () =>
                    RuleFor(t => t.OutputFormat).Must(x => outputFormatValidator.OutputFormatIsValid(x))
                    .WithMessage(($"{MessagesForValidators.InvalidOutputFormatFieldMessage} '{{0}}'"), x => x.OutputFormat));
            
            // Only letters, digits and whitespace are allowed, so "Ids" passes and "Ids," fails.
            When(t => NotNullOrWhitespace(t.SearchWhere), () => 
                    RuleFor(x => x.SearchWhere).Matches(@"^[a-zA-Z0-9\s]+$")
                    .WithMessage(($"{MessagesForValidators.SearchWhereFieldMessage} '{{0}}'."), x => x.SearchWhere));

            // This applies only when SearchWhere is exactly "Ids", which is case-sensitive.
            // SearchWhat must then be comma-separated unsigned integers with optional spaces: "
            // 12, 7 ,3 " passes, while "12,,3" and "-1" fail.
            When(t => NotNullOrWhitespace(t.SearchWhat) && (t.SearchWhere == "Ids"), () =>
                    RuleFor(x => x.SearchWhat).Matches(@"^\s*\d+(\s*\,\s*\d+)*\s*$")
                    .WithMessage(MessagesForValidators.SearchIdsMustBeIntegers));
        }
    }
}
