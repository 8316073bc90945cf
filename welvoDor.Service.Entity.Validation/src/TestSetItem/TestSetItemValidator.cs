/*
 * Validates test set item requests for add, delete, criteria load, single load and update. Every
 * request except update names its TestSetId, either directly or in its filter settings. Update
 * instead requires the item's TestId.
 */
using ServiceStack.FluentValidation;
using welvoDor.Service.Entity.DTO.TestSetItem;
using welvoDor.Service.Entity.Validation.Common;

namespace welvoDor.Service.Entity.Validation.TestSetItem
{
    public class TestSetItems_AddValidator : AuthenticationDataRequestValidator<TestSetItems_Add>
        {
            public TestSetItems_AddValidator()
            {
                RuleFor(r => r.TestSetId).NotEmpty();
                // Only null is rejected, so an empty TestSetItems collection passes.
                RuleFor(r => r.TestSetItems)
                    .NotNull();
            }
        }

    public class TestSetItems_DeleteValidator : AuthenticationDataRequestValidator<TestSetItems_Delete>
    {
        public TestSetItems_DeleteValidator()
        {
            RuleFor(r => r.TestSetId).NotEmpty();
            RuleFor(r => r.TestSetItemIds).NotNull();
            // Null passes here and is reported by the NotNull rule above, so only an empty id
            // array fails this rule.
            RuleFor(r => r.TestSetItemIds).Must(t => t == null || t.Length > 0);
        }
    }

    public class TestSetItems_LoadByCriteriaValidator : AuthenticationDataRequestValidator<TestSetItems_LoadByCriteria>
    {
        public TestSetItems_LoadByCriteriaValidator()
        {
            RuleFor(r => r.TestSetItemFilterSettings).NotNull();
            RuleFor(r => r.TestSetItemFilterSettings.TestSetId).NotEmpty();
        }
    }

    public class TestSetItems_LoadValidator : AuthenticationDataRequestValidator<TestSetItems_Load>
    {
        public TestSetItems_LoadValidator()
        {
            RuleFor(r => r.TestSetItemId).NotEmpty();
            RuleFor(r => r.TestSetId).NotEmpty();
        }
    }

    public class TestSetItems_UpdateValidator : AuthenticationDataRequestValidator<TestSetItems_Update>
    {
        public TestSetItems_UpdateValidator()
        {
            RuleFor(r => r.TestSetItem).NotNull();
            // TestId is read from the item that the rule above requires, and it must not be empty.
            RuleFor(r => r.TestSetItem.TestId).NotEmpty();
        }
    }
}
