/*
 * Declares the rules for a ReleaseGroupingValuesGetRequest: letter-and-digit field names,
 * non-negative filter and folder ids, and the same search checks as the defect grouping request,
 * with no release id or release type rules.
 */
using ralbeRio.Service.Entity.UI.Field.GroupBy.Release;
using ralbeRio.Service.Entity.Validation.Common;

namespace ralbeRio.Service.Entity.Validation.UI.Field.GroupBy.Release
{
    public class ReleaseGroupingValuesGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<ReleaseGroupingValuesGetRequest> 
    {
        public ReleaseGroupingValuesGetRequestValidator()
        {
            // Each field name must be one or more ASCII letters or digits, so "Status2" passes
            // while "Due Date" and "Due_Date" fail. The message is given the property name.
            RuleFor(x => x.FieldName1).Matches("^[a-zA-Z0-9]+$")
                .WithMessage(MessagesForValidators.FieldNameMessage, x => "FieldName1");
            RuleFor(x => x.FieldName2).Matches("^[a-zA-Z0-9]+$")
                .WithMessage(MessagesForValidators.FieldNameMessage, x => "FieldName2");
            RuleFor(x => x.FieldName3).Matches("^[a-zA-Z0-9]+$")
                .WithMessage(MessagesForValidators.FieldNameMessage, x => "FieldName3");

            RuleFor(x => x.FilterId).GreaterThanOrEqualTo(0);

            RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0);

            RuleFor(x => x.SearchWhere).Matches("^[a-zA-Z0-9\\s]+$")
                .When(t => NotNullOrWhitespace(t.SearchWhere))
                .WithMessage($"{MessagesForValidators.SearchWhereFieldMessage} '{{0}}'.", x => x.SearchWhere);

            // This rule is checked only when SearchWhere equals "Ids". The value must then be a
            // comma-separated list of integers with optional spaces around each, so "4, 15"
            // passes.
            RuleFor(x => x.SearchWhat).Matches("^\\s*\\d+(\\s*\\,\\s*\\d+)*\\s*$")
                .When(t => NotNullOrWhitespace(t.SearchWhat) && t.SearchWhere == "Ids")
                .WithMessage(MessagesForValidators.SearchIdsMustBeIntegers);
        }
    }
}
