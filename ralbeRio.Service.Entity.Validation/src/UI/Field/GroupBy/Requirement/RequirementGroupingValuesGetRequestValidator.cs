/*
 * Checks a request for requirement grouping values on top of the project-specific base rules, all
 * registered in the constructor. The three field names must be alphanumeric. Filter and folder ids
 * must be non-negative, and the release id must be at least -1. Optional release-type and search
 * inputs must be well formed. The release-type check calls the injected validator property, so
 * that property must be set before validating a non-blank ReleaseType.
 */
using ralbeRio.Service.Entity.UI.Field.GroupBy.Requirement;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Field.GroupBy.Requirement
{
    public class RequirementGroupingValuesGetRequestValidator
        : ProjectSpecificDtoRequestBaseValidator<RequirementGroupingValuesGetRequest>
    {
        public RequirementGroupingValuesGetRequestValidator()
        {
            RuleFor(x => x.FieldName1).Matches("^[a-zA-Z0-9]+$")
                .WithMessage(MessagesForValidators.FieldNameMessage, x => "FieldName1");
            RuleFor(x => x.FieldName2).Matches("^[a-zA-Z0-9]+$")
                .WithMessage(MessagesForValidators.FieldNameMessage, x => "FieldName2");
            RuleFor(x => x.FieldName3).Matches("^[a-zA-Z0-9]+$")
                .WithMessage(MessagesForValidators.FieldNameMessage, x => "FieldName3");
            RuleFor(x => x.FilterId).GreaterThanOrEqualTo(0);
            RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0);
            RuleFor(x => x.ReleaseId).GreaterThanOrEqualTo(-1);
            RuleFor(t => t.ReleaseType).Must(x => releaseTypeValidator.ValidReleaseType(x))
                .When(t => NotNullOrWhitespace(t.ReleaseType))
                .WithMessage(string.Format("{0} '{{0}}'", MessagesForValidators.InvalidReleaseTypeFieldMessage), x => x.ReleaseType);

            RuleFor(x => x.SearchWhere).Matches("^[a-zA-Z0-9\\s]+$").When(t => NotNullOrWhitespace(t.SearchWhere))
                .WithMessage(string.Format("{0} '{{0}}'.", MessagesForValidators.SearchWhereFieldMessage), x => x.SearchWhere);
            // SearchWhat is checked only when SearchWhere is exactly "Ids", and it must then be a
            // comma-separated list of integers: " 3, 17 ,42 " passes but "3,,4" fails.
            RuleFor(x => x.SearchWhat).Matches("^\\s*\\d+(\\s*\\,\\s*\\d+)*\\s*$").When(t => NotNullOrWhitespace(t.SearchWhat) && t.SearchWhere == "Ids")
                .WithMessage(MessagesForValidators.SearchIdsMustBeIntegers);
        }

        public IReleaseTypeValidator releaseTypeValidator { get; set; }
    }
}
