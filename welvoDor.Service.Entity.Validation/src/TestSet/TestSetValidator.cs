/*
 * Holds one validator per test set request. The add and update validators share the same text
 * rules on the TestSet object, and add also ties the set to a project and folder. The remaining
 * three check only ids.
 */
using ServiceStack.FluentValidation;
using welvoDor.Service.Entity.DTO.TestSet;
using welvoDor.Service.Entity.Validation.Common;

namespace welvoDor.Service.Entity.Validation.TestSet
{
    /// <summary>
    /// Adding a test set needs a project and folder. Name is 1 to 150 characters and Description at
    /// most 2000.
    /// </summary>
    public class TestSets_AddValidator: AuthenticationDataRequestValidator<TestSets_Add>
    {
        public TestSets_AddValidator()
        {
            RuleFor(r => r.ProjectId).NotEmpty();
            RuleFor(r => r.FolderId).NotEmpty();
            RuleFor(r => r.TestSet).NotNull();
            RuleFor(r => r.TestSet.Name).NotNull();
            // NotNull above and NotEmpty here both fail for null, so a missing name reports two
            // errors.
            RuleFor(r => r.TestSet.Name).NotEmpty();
            RuleFor(r => r.TestSet.Name).MinimumLength(1);
            RuleFor(r => r.TestSet.Name).MaximumLength(150);
            // This lower bound of 0 never fails, so Description may be null or empty.
            RuleFor(r => r.TestSet.Description).MinimumLength(0);
            // 2000 characters pass, and 2001 fail.
            RuleFor(r => r.TestSet.Description).MaximumLength(2000);
        }
    }

    /// <summary>
    /// Delete needs at least one test set id.
    /// </summary>
    public class TestSets_DeleteValidator : AuthenticationDataRequestValidator<TestSets_Delete>
    {
        public TestSets_DeleteValidator()
        {
            RuleFor(r => r.TestSetIds).NotNull();
            // An empty array fails here. Null is left to NotNull, so it is not reported twice.
            RuleFor(r => r.TestSetIds).Must(t => t == null || t.Length > 0);
        }
    }

    public class TestSets_LoadByCriteriaValidator : AuthenticationDataRequestValidator<TestSets_LoadByCriteria>
    {
        public TestSets_LoadByCriteriaValidator()
        {
            RuleFor(r => r.TestSetFilterSettings).NotNull();
            // Only the project id in the filter settings is required.
            RuleFor(r => r.TestSetFilterSettings.ProjectId).NotEmpty();
        }
    }

    public class TestSets_LoadValidator : AuthenticationDataRequestValidator<TestSets_Load>
    {
        public TestSets_LoadValidator()
        {
            RuleFor(r => r.TestSetId).NotEmpty();
        }
    }

    /// <summary>
    /// Update uses the add text limits without project or folder ids.
    /// </summary>
    public class TestSets_UpdateValidator : AuthenticationDataRequestValidator<TestSets_Update>
    {
        public TestSets_UpdateValidator()
        {
            RuleFor(r => r.TestSet).NotNull();
            RuleFor(r => r.TestSet.Name).NotNull();
            RuleFor(r => r.TestSet.Name).NotEmpty();
            RuleFor(r => r.TestSet.Name).MinimumLength(1);
            RuleFor(r => r.TestSet.Name).MaximumLength(150);
            RuleFor(r => r.TestSet.Description).MinimumLength(0);
            // The cap is the same 2000 as on add, so a description accepted on add is also
            // accepted on update.
            RuleFor(r => r.TestSet.Description).MaximumLength(2000);
        }
    }
}
