/*
 * Adds rules for a test configuration grouping-values request on top of the base validator: three
 * alphanumeric field names, non-negative filter and folder ids, and search text that is checked
 * only when present.
 */
using System;
using ralbeRio.Service.Entity.UI.Field.GroupBy.TestConfiguration;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;
using ServiceStack.FluentValidation.Internal;

namespace ralbeRio.Service.Entity.Validation.UI.Field.GroupBy.TestConfiguration
{
    public class TestConfigurationGroupingValuesGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestConfigurationGroupingValuesGetRequest>
    {
        public TestConfigurationGroupingValuesGetRequestValidator()
        {
            // The + needs one or more letters or digits, so an empty string, a space or an
            // underscore fails; the extra argument puts the property name into the message.
            RuleFor(x => x.FieldName1).Matches("^[a-zA-Z0-9]+$").WithMessage(MessagesForValidators.FieldNameMessage, new Func<TestConfigurationGroupingValuesGetRequest, object>[]
            {
              x => "FieldName1"
            });

            RuleFor(x => x.FieldName2).Matches("^[a-zA-Z0-9]+$").WithMessage(MessagesForValidators.FieldNameMessage, new Func<TestConfigurationGroupingValuesGetRequest, object>[]
            {
              x => "FieldName2"
            });

            RuleFor(x => x.FieldName3).Matches("^[a-zA-Z0-9]+$").WithMessage(MessagesForValidators.FieldNameMessage, new Func<TestConfigurationGroupingValuesGetRequest, object>[]
            {
              x => "FieldName3"
            });

            // Zero passes; only negative ids fail.
            RuleFor(x => x.FilterId).GreaterThanOrEqualTo(0);
            RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0);

            RuleFor(x => x.SearchWhere)
                .Matches("^[a-zA-Z0-9\\s]+$")
                .When(t => NotNullOrWhitespace(t.SearchWhere), ApplyConditionTo.AllValidators)
                .WithMessage($"{MessagesForValidators.SearchWhereFieldMessage} '{{0}}'.", x => x.SearchWhere);

            // Checked only when SearchWhere is exactly Ids: ' 1, 22 ,3 ' passes, while '1,,2' and
            // '-1' fail.
            RuleFor(x => x.SearchWhat)
                .Matches(@"^\s*\d+(\s*\,\s*\d+)*\s*$")
                .When(t => NotNullOrWhitespace(t.SearchWhat) && t.SearchWhere == "Ids", ApplyConditionTo.AllValidators)
                .WithMessage(MessagesForValidators.SearchIdsMustBeIntegers);
        }
    }
}
