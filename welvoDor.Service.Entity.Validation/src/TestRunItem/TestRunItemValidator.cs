/*
 * Validates test run item requests. Loads are scoped by the parent TestRunId, which is given in
 * the filter settings for criteria loads and on the request for a single item. An update only
 * requires the item object.
 */
using ServiceStack.FluentValidation;
using welvoDor.Service.Entity.DTO.TestRunItem;
using welvoDor.Service.Entity.Validation.Common;

namespace welvoDor.Service.Entity.Validation.TestRunItem
{
    public class TestRunItems_LoadByCriteriaValidator : AuthenticationDataRequestValidator<TestRunItems_LoadByCriteria>
    {
        public TestRunItems_LoadByCriteriaValidator()
        {
            RuleFor(r => r.TestRunItemFilterSettings).NotNull();
            RuleFor(r => r.TestRunItemFilterSettings.TestRunId).NotEmpty();
        }
    }

    public class TestRunItems_LoadValidator : AuthenticationDataRequestValidator<TestRunItems_Load>
    {
        public TestRunItems_LoadValidator()
        {
            RuleFor(r => r.TestRunItemId).NotEmpty();
            // Both the item id and its parent run id must not be empty.
            RuleFor(r => r.TestRunId).NotEmpty();
        }
    }

    public class TestRunItems_UpdateValidator : AuthenticationDataRequestValidator<TestRunItems_Update>
    {
        public TestRunItems_UpdateValidator()
        {
            RuleFor(r => r.TestRunItem).NotNull();
        }
    }
}
