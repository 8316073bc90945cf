/*
 * Validates functional spec requests. Add and update share the Name, Summary and Source limits.
 * Add also needs project and folder ids and a non-empty Version, which update only caps at 50
 * characters. Delete needs a non-empty id array, criteria load needs a project id and single load
 * needs a spec id.
 */
using ServiceStack.FluentValidation;
using welvoDor.Service.Entity.DTO.Requirement;
using welvoDor.Service.Entity.Validation.Common;

namespace welvoDor.Service.Entity.Validation.Requirement
{
    /// <summary>
    /// Adding a spec needs a project and folder. Name is 1 to 150 characters, Summary at most 1000,
    /// Version 1 to 50 and Source at most 100.
    /// </summary>
    public class FunctionalSpecs_AddValidator : AuthenticationDataRequestValidator<FunctionalSpecs_Add>
    {
        public FunctionalSpecs_AddValidator()
        {
            RuleFor(r => r.ProjectId).NotEmpty();
            RuleFor(r => r.FolderId).NotEmpty();
            RuleFor(r => r.FunctionalSpec).NotNull();
            RuleFor(r => r.FunctionalSpec.Name).NotNull();
            // Whitespace-only names fail here, even though they meet MinimumLength(1).
            RuleFor(r => r.FunctionalSpec.Name).NotEmpty();
            RuleFor(r => r.FunctionalSpec.Name).MinimumLength(1);
            RuleFor(r => r.FunctionalSpec.Name).MaximumLength(150);
            RuleFor(r => r.FunctionalSpec.Summary).MinimumLength(0);
            // Summary may be null or empty, because MinimumLength(0) cannot fail and length rules
            // skip null. 1001 characters is the first length rejected.
            RuleFor(r => r.FunctionalSpec.Summary).MaximumLength(1000);
            // Version is required on add only. Update just caps its length at 50.
            RuleFor(r => r.FunctionalSpec.Version).NotNull();
            // Version has no MinimumLength rule. NotEmpty already rejects "" and blank text, so
            // add needs a non-blank Version of at most 50 characters.
            RuleFor(r => r.FunctionalSpec.Version).NotEmpty();
            RuleFor(r => r.FunctionalSpec.Version).MaximumLength(50);
            RuleFor(r => r.FunctionalSpec.Source).MaximumLength(100);
            // Source has no lower bound: null, "" and any string up to 100 characters pass.
            RuleFor(r => r.FunctionalSpec.Source).MinimumLength(0);
        }
    }

    /// <summary>
    /// Delete needs at least one spec id.
    /// </summary>
    public class FunctionalSpecs_DeleteValidator : AuthenticationDataRequestValidator<FunctionalSpecs_Delete>
    {
        public FunctionalSpecs_DeleteValidator()
            {
                RuleFor(r => r.FunctionalSpecIds).NotNull();
                // A null array is left to NotNull, so it yields one error rather than two.
                RuleFor(r => r.FunctionalSpecIds).Must(f => f == null || f.Length > 0);
            }
        }

    public class FunctionalSpecs_LoadByCriteriaValidator : AuthenticationDataRequestValidator<FunctionalSpecs_LoadByCriteria>
    {
        public FunctionalSpecs_LoadByCriteriaValidator()
        {
            RuleFor(r => r.FunctionalSpecFilterSettings).NotNull();
            // Only ProjectId is required inside the filter settings.
            RuleFor(r => r.FunctionalSpecFilterSettings.ProjectId).NotEmpty();
        }
    }

    public class FunctionalSpecs_LoadValidator : AuthenticationDataRequestValidator<FunctionalSpecs_Load>
    {
        public FunctionalSpecs_LoadValidator()
        {
            // This fails for null or for the default value of the id's type.
            RuleFor(r => r.FunctionalSpecId).NotEmpty();
        }
    }

    /// <summary>
    /// Update keeps the length caps but lets Version be absent or empty.
    /// </summary>
    public class FunctionalSpecs_UpdateValidator : AuthenticationDataRequestValidator<FunctionalSpecs_Update>
    {
        public FunctionalSpecs_UpdateValidator()
        {
            RuleFor(r => r.FunctionalSpec).NotNull();
            RuleFor(r => r.FunctionalSpec.Name).NotNull();
            RuleFor(r => r.FunctionalSpec.Name).NotEmpty();
            RuleFor(r => r.FunctionalSpec.Name).MinimumLength(1);
            RuleFor(r => r.FunctionalSpec.Name).MaximumLength(150);
            RuleFor(r => r.FunctionalSpec.Summary).MinimumLength(0);
            RuleFor(r => r.FunctionalSpec.Summary).MaximumLength(1000);
            // A 51-character Version still fails on update.
            RuleFor(r => r.FunctionalSpec.Version).MaximumLength(50);
            RuleFor(r => r.FunctionalSpec.Source).MaximumLength(100);
            RuleFor(r => r.FunctionalSpec.Source).MinimumLength(0);
        }
    }
}
