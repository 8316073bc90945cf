using ralbeRio.Service.Entity.UI.Field.GroupBy.TestSchedule;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Field.GroupBy.TestSchedule
{
    /// <summary>
    /// Validation of fields to get grouping values
    /// </summary>
    public class TestScheduleGroupingValuesGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestScheduleGroupingValuesGetRequest>
    {
        /// <summary>
        /// /// Constructor
        /// </summary>
        public TestScheduleGroupingValuesGetRequestValidator()
        {
            //alphanumeric field name 1  
            RuleFor(x => x.FieldName1).Matches("^[a-zA-Z0-9]+$")
                .WithMessage(MessagesForValidators.FieldNameMessage, x => nameof(TestScheduleGroupingValuesGetRequest.FieldName1));
            //alphanumeric field name 2
            RuleFor(x => x.FieldName2).Matches("^[a-zA-Z0-9]+$")
                .WithMessage(MessagesForValidators.FieldNameMessage, x => nameof(TestScheduleGroupingValuesGetRequest.FieldName2));
            //alphanumeric field name 3
            RuleFor(x => x.FieldName3).Matches("^[a-zA-Z0-9]+$")
                .WithMessage(MessagesForValidators.FieldNameMessage, x => nameof(TestScheduleGroupingValuesGetRequest.FieldName3));
            // int? filter id - any value is valid as long as it's greater or equal zero
            RuleFor(x => x.FilterId).GreaterThanOrEqualTo(0);
            // int? folder id - any value is valid as long as it's greater or equal zero
            RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0);
            // string search where - alphanumerical with whitespace
            RuleFor(x => x.SearchWhere).Matches("^[a-zA-Z0-9\\s]+$").When(t => NotNullOrWhitespace.Invoke(t.SearchWhere))
                 .WithMessage($"{MessagesForValidators.SearchWhereFieldMessage} '{{0}}'."
                 , x => x.SearchWhere);
            // string search what - csv integers
            RuleFor(x => x.SearchWhat).Matches(@"^\s*\d+(\s*\,\s*\d+)*\s*$").When(t => NotNullOrWhitespace.Invoke(t.SearchWhat) && t.SearchWhere == "Ids")
                .WithMessage(MessagesForValidators.SearchIdsMustBeIntegers);
        }
    }
}
