/*
 * Validates test requests. Adding and updating apply the same limits to Name, Summary and
 * Description, and adding also requires project and folder ids. Deleting needs a non-empty id
 * array. Loading needs a project in the filter settings or a test id.
 */
using ServiceStack.FluentValidation;
using welvoDor.Service.Entity.DTO.Test;
using welvoDor.Service.Entity.Validation.Common;

namespace welvoDor.Service.Entity.Validation.Test
{
    public class Tests_AddValidator : AuthenticationDataRequestValidator<Tests_Add>
    {
        public Tests_AddValidator()
        {
            RuleFor(r => r.ProjectId).NotEmpty();
            RuleFor(r => r.FolderId).NotEmpty();
            RuleFor(r => r.Test).NotNull();
            RuleFor(r => r.Test.Name).NotNull();
            RuleFor(r => r.Test.Name).NotEmpty();
            RuleFor(r => r.Test.Name).MinimumLength(1);
            // Name must be 1 to 150 characters. A null Name fails NotNull and NotEmpty, because
            // the length rules pass null, and "   " fails NotEmpty.
            RuleFor(r => r.Test.Name).MaximumLength(150);
            RuleFor(r => r.Test.Summary).MinimumLength(0);
            // Summary may be null or empty and only its upper bound limits it, so 1000 characters
            // pass and 1001 fail.
            RuleFor(r => r.Test.Summary).MaximumLength(1000);
            RuleFor(r => r.Test.Description).MinimumLength(0);
            // Description is optional in the same way, with a limit of 2000 characters.
            RuleFor(r => r.Test.Description).MaximumLength(2000);
        }
    }

    public class Tests_DeleteValidator : AuthenticationDataRequestValidator<Tests_Delete>
    {
        public Tests_DeleteValidator()
        {
            RuleFor(r => r.TestIds).NotNull();
            RuleFor(r => r.TestIds).Must(t => t == null || t.Length > 0);
        }
    }

    public class Tests_LoadByCriteriaValidator : AuthenticationDataRequestValidator<Tests_LoadByCriteria>
    {
        public Tests_LoadByCriteriaValidator()
        {
            RuleFor(r => r.TestFilterSettings).NotNull();
            RuleFor(r => r.TestFilterSettings.ProjectId).NotEmpty();
        }
    }

    public class Tests_LoadValidator : AuthenticationDataRequestValidator<Tests_Load>
    {
        public Tests_LoadValidator()
        {
            RuleFor(r => r.TestId).NotEmpty();
        }
    }

    public class Tests_UpdateValidator : AuthenticationDataRequestValidator<Tests_Update>
    {
        public Tests_UpdateValidator()
        {
            // Update applies the same limits to the test fields as add, but it checks no project
            // id or folder id.
            RuleFor(r => r.Test).NotNull();
            RuleFor(r => r.Test.Name).NotNull();
            RuleFor(r => r.Test.Name).NotEmpty();
            RuleFor(r => r.Test.Name).MinimumLength(1);
            RuleFor(r => r.Test.Name).MaximumLength(150);
            RuleFor(r => r.Test.Summary).MinimumLength(0);
            RuleFor(r => r.Test.Summary).MaximumLength(1000);
            RuleFor(r => r.Test.Description).MinimumLength(0);
            RuleFor(r => r.Test.Description).MaximumLength(2000);
        }
    }
}
