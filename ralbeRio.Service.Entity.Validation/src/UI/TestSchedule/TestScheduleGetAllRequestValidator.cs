/*
 * Validates test-schedule list requests. Paging and filter numbers must be non-negative, and a
 * non-blank output format is checked by an injected format validator. The search field name and
 * the id-list search text follow the same patterns as in the test-run list validator.
 */
using ralbeRio.Service.Entity.UI.TestSchedule;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.TestSchedule
{
    public class TestScheduleGetAllRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestScheduleGetAllRequest>
    {
        /// <summary>
        /// Read inside the output-format rule's lambda when validation runs, not at construction,
        /// so it has to be assigned before any request with a non-blank format is validated.
        /// </summary>
        public IOutputFormatValidator outputFormatValidator { get; set; }

        public TestScheduleGetAllRequestValidator()
        {
            // Zero is allowed for offset, limit and filter id, while negative values fail.
            RuleFor(x => x.Offset).GreaterThanOrEqualTo(0);
            RuleFor(x => x.Limit).GreaterThanOrEqualTo(0);
            RuleFor(x => x.FilterId).GreaterThanOrEqualTo(0);

            When(t => NotNullOrWhitespace(t.OutputFormat), () =>
            {
                //Output format
                RuleFor(t => t.OutputFormat)
                    .Must(outputFormat => outputFormatValidator.OutputFormatIsValid(outputFormat))
                    .WithMessage(MessagesForValidators.InvalidOutputFormatFieldMessage + " '{0}'", x => x.OutputFormat);
            });

            When(t => NotNullOrWhitespace(t.SearchWhere), () =>
            {
                RuleFor(x => x.SearchWhere)
                .Matches(@"^[a-zA-Z0-9\s]+$")
                 .WithMessage(MessagesForValidators.SearchWhereFieldMessage + " '{0}'.", x => x.SearchWhere);
            });

            When(t => NotNullOrWhitespace(t.SearchWhat) && t.SearchWhere == "Ids", () =>
            {
                RuleFor(x => x.SearchWhat)
                .Matches(@"^\s*\d+(\s*\,\s*\d+)*\s*$")
                 .WithMessage(MessagesForValidators.SearchIdsMustBeIntegers);
            });
        }
    }
}
