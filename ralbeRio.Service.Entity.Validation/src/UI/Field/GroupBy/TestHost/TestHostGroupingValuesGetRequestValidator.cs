/*
 * Validates a request for test-host grouping values with the same field-name, filter, folder and
 * search rules as the requirement variant, but without its release id and release type checks. All
 * rules are added in the constructor on top of the project-specific base validator's rules.
 */
using ralbeRio.Service.Entity.UI.Field.GroupBy.TestHost;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Field.GroupBy.TestHost
{
    public class TestHostGroupingValuesGetRequestValidator
        : ProjectSpecificDtoRequestBaseValidator<TestHostGroupingValuesGetRequest>
    {

        public TestHostGroupingValuesGetRequestValidator()
        {
            RuleFor(x => x.FieldName1).Matches("^[a-zA-Z0-9]+$")
                .WithMessage(MessagesForValidators.FieldNameMessage, x => "FieldName1");
            RuleFor(x => x.FieldName2).Matches("^[a-zA-Z0-9]+$")
                .WithMessage(MessagesForValidators.FieldNameMessage, x => "FieldName2");
            RuleFor(x => x.FieldName3).Matches("^[a-zA-Z0-9]+$")
                .WithMessage(MessagesForValidators.FieldNameMessage, x => "FieldName3");
            // Zero is accepted for both ids, so only negative values fail.
            RuleFor(x => x.FilterId).GreaterThanOrEqualTo(0);
            RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0);
            // SearchWhere may hold only letters, digits and whitespace, and the failure message
            // quotes the rejected value.
            RuleFor(x => x.SearchWhere).Matches("^[a-zA-Z0-9\\s]+$").When(t => NotNullOrWhitespace(t.SearchWhere))
                .WithMessage(string.Format("{0} '{{0}}'.", MessagesForValidators.SearchWhereFieldMessage), x => x.SearchWhere);
            RuleFor(x => x.SearchWhat).Matches("^\\s*\\d+(\\s*\\,\\s*\\d+)*\\s*$").When(t => NotNullOrWhitespace(t.SearchWhat) && t.SearchWhere == "Ids")
                .WithMessage(MessagesForValidators.SearchIdsMustBeIntegers);
        }
    }
}
