/*
 * Adds rules for a test run grouping-values request on top of the base validator, with the same
 * checks as the test configuration request: alphanumeric field names, non-negative ids and
 * conditional search checks.
 */
using System;
using ralbeRio.Service.Entity.UI.Field.GroupBy.TestRun;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;
using ServiceStack.FluentValidation.Internal;

namespace ralbeRio.Service.Entity.Validation.UI.Field.GroupBy.TestRun
{
    public class TestRunGroupingValuesGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestRunGroupingValuesGetRequest>
    {
        public TestRunGroupingValuesGetRequestValidator()
        {
            // A name like Field_1 fails because the pattern allows only ASCII letters and digits,
            // with at least one of them.
            RuleFor(x => x.FieldName1).Matches("^[a-zA-Z0-9]+$").WithMessage(MessagesForValidators.FieldNameMessage, new Func<TestRunGroupingValuesGetRequest, object>[]
            {
                x => "FieldName1"
            });

            RuleFor(x => x.FieldName2).Matches("^[a-zA-Z0-9]+$").WithMessage(MessagesForValidators.FieldNameMessage, new Func<TestRunGroupingValuesGetRequest, object>[]
            {
                x => "FieldName2"
            });

            RuleFor(x => x.FieldName3).Matches("^[a-zA-Z0-9]+$").WithMessage(MessagesForValidators.FieldNameMessage, new Func<TestRunGroupingValuesGetRequest, object>[]
            {
                x => "FieldName3"
            });

            RuleFor(x => x.FilterId).GreaterThanOrEqualTo(0);
            RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0);

            // AllValidators ties the regex to the blank check, so null or whitespace passes; 'Test
            // Name' passes, 'Test-Name' fails, and '{{0}}' becomes the placeholder that receives
            // the value.
            RuleFor(x => x.SearchWhere)
                .Matches("^[a-zA-Z0-9\\s]+$")
                .When(t => NotNullOrWhitespace(t.SearchWhere), ApplyConditionTo.AllValidators)
                .WithMessage($"{MessagesForValidators.SearchWhereFieldMessage} '{{0}}'.", x => x.SearchWhere);

            // The comparison with Ids is case-sensitive, so ids skips the list check.
            RuleFor(x => x.SearchWhat)
                .Matches(@"^\s*\d+(\s*\,\s*\d+)*\s*$")
                .When(t => NotNullOrWhitespace(t.SearchWhat) && t.SearchWhere == "Ids", ApplyConditionTo.AllValidators)
                .WithMessage(MessagesForValidators.SearchIdsMustBeIntegers);
        }
    }
}
