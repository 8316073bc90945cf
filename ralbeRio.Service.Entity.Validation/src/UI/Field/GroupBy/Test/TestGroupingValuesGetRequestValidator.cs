/*
 * Declares FluentValidation rules for a grouping-values request: the three field names must be
 * alphanumeric, folder and filter ids must be non-negative, and release type and search fields are
 * checked only when they are not blank. The release type check is handed to an injected validator.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Field.GroupBy.Test;
using ralbeRio.Service.Entity.Validation.Common;

namespace ralbeRio.Service.Entity.Validation.UI.Field.GroupBy.Test
{
    public class TestGroupingValuesGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<Entity.UI.Field.GroupBy.Test.TestGroupingValuesGetRequest>
    {
        /// <summary>
        /// Read by the rule lambda at validation time, so it must be set before validating a
        /// request with a non-blank ReleaseType.
        /// </summary>
        public IReleaseTypeValidator releaseTypeValidator { get; set; }

        public TestGroupingValuesGetRequestValidator()
        {
            RuleFor(x => x.FieldName1).Matches("^[a-zA-Z0-9]+$").WithMessage(MessagesForValidators.FieldNameMessage, x => "FieldName1");
            RuleFor(x => x.FieldName2).Matches("^[a-zA-Z0-9]+$").WithMessage(MessagesForValidators.FieldNameMessage, x => "FieldName2");
            RuleFor(x => x.FieldName3).Matches("^[a-zA-Z0-9]+$").WithMessage(MessagesForValidators.FieldNameMessage, x => "FieldName3");
            RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0);
            RuleFor(x => x.FilterId).GreaterThanOrEqualTo(0);
            // Accepts -1 as well as zero and above; -2 fails.
            RuleFor(x => x.ReleaseId).GreaterThanOrEqualTo(-1);

            RuleFor(t => t.ReleaseType)
                .Must(x => releaseTypeValidator.ValidReleaseType(x))
                .When(t => NotNullOrWhitespace(t.ReleaseType))
                .WithMessage($"{MessagesForValidators.InvalidReleaseTypeFieldMessage} '{{0}}'", x => x.ReleaseType);

            RuleFor(x => x.SearchWhere).Matches("^[a-zA-Z0-9\\s]+$").When(t => NotNullOrWhitespace(t.SearchWhere)).WithMessage($"{MessagesForValidators.SearchWhereFieldMessage} '{{0}}'.", x => x.SearchWhere);

            // Applies only when SearchWhere equals "Ids" exactly. Then a comma-separated integer
            // list such as " 3, 17,42 " passes, while "3,,4" fails.
            RuleFor(x => x.SearchWhat).Matches("^\\s*\\d+(\\s*\\,\\s*\\d+)*\\s*$").When(t => NotNullOrWhitespace(t.SearchWhat) && t.SearchWhere == "Ids").WithMessage(MessagesForValidators.SearchIdsMustBeIntegers);
        }
    }
}
