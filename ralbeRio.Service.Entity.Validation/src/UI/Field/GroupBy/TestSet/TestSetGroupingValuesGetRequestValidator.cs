using ralbeRio.Service.Entity.UI.Field.GroupBy.TestSchedule;
using ralbeRio.Service.Entity.UI.Field.GroupBy.TestSet;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Field.GroupBy.TestSet
{
    /// <summary>
    /// Validation of fields to get grouping values
    /// </summary>
    public class TestSetGroupingValuesGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestSetGroupingValuesGetRequest>
    {
        /// <summary>
        /// Release type validator
        /// </summary>
        public IReleaseTypeValidator releaseTypeValidator { get; set; }
        /// <summary>
        /// /// Constructor
        /// </summary>
        public TestSetGroupingValuesGetRequestValidator()
        {
            //alphanumeric field name 1  
            RuleFor(x => x.FieldName1).Matches("^[a-zA-Z0-9]+$")
                .WithMessage(MessagesForValidators.FieldNameMessage, x => nameof(TestSetGroupingValuesGetRequest.FieldName1));
            //alphanumeric field name 2
            RuleFor(x => x.FieldName2).Matches("^[a-zA-Z0-9]+$")
                .WithMessage(MessagesForValidators.FieldNameMessage, x => nameof(TestSetGroupingValuesGetRequest.FieldName2));
            //alphanumeric field name 3
            RuleFor(x => x.FieldName3).Matches("^[a-zA-Z0-9]+$")
                .WithMessage(MessagesForValidators.FieldNameMessage, x => nameof(TestSetGroupingValuesGetRequest.FieldName3));
            // int? folder id - any value is valid as long as it's greater or equal zero
            RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0);
            // int? filter id - any value is valid as long as it's greater or equal zero
            RuleFor(x => x.FilterId).GreaterThanOrEqualTo(0);
            // int? release id - any value is valid as long as it's greater or equal minus one
            RuleFor(x => x.ReleaseId).GreaterThanOrEqualTo(-1);
            // string release type - must be a valid release type if neither null nor whitespace
            RuleFor(t => t.ReleaseType).Must(x => releaseTypeValidator.ValidReleaseType(x)).When(t => NotNullOrWhitespace.Invoke(t.ReleaseType))
                .WithMessage($"{MessagesForValidators.InvalidReleaseTypeFieldMessage} '{{0}}'"
                    , x => x.ReleaseType);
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
