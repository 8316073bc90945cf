/*
 * Checks test-run list requests on top of the inherited project rules. A non-blank search field
 * name may hold only letters, digits and whitespace, and when that name is exactly "Ids" the
 * search text must be a comma-separated list of integers.
 */
using ralbeRio.Service.Entity.UI.TestRun;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.TestRun
{
    public class TestRunGetAllRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestRunGetAllRequest>
    {
        public TestRunGetAllRequestValidator()
        {
            When(t => NotNullOrWhitespace(t.SearchWhere), () =>
            {
                RuleFor(x => x.SearchWhere)
                .Matches(@"^[a-zA-Z0-9\s]+$")
                 .WithMessage(MessagesForValidators.SearchWhereFieldMessage + " '{0}'.", x => x.SearchWhere);
            });

            // The comparison is case-sensitive, so "ids" skips the integer check. Spaces around
            // commas are allowed, so "1, 22 ,3" passes, while "1,,2" fails.
            When(t => NotNullOrWhitespace(t.SearchWhat) && t.SearchWhere == "Ids", () =>
            {
                RuleFor(x => x.SearchWhat)
                .Matches(@"^\s*\d+(\s*\,\s*\d+)*\s*$")
                 .WithMessage(MessagesForValidators.SearchIdsMustBeIntegers);
            });
        }
    }
}
