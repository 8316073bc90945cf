/*
 * Validates release requests. Add and update apply the same name and description limits, and add
 * also requires project and folder ids. Delete needs a non-empty id array. The two load validators
 * need either a release id or a project id in the filter settings.
 */
using ServiceStack.FluentValidation;
using welvoDor.Service.Entity.DTO.Release;
using welvoDor.Service.Entity.Validation.Common;

namespace welvoDor.Service.Entity.Validation.Release
{
    /// <summary>
    /// Adding a release needs a project and folder. Name is 1 to 150 characters and Description at
    /// most 1000, half the limit used for tests.
    /// </summary>
    public class Releases_AddValidator : AuthenticationDataRequestValidator<Releases_Add>
    {
        public Releases_AddValidator()
        {
            RuleFor(r => r.ProjectId).NotEmpty();
            RuleFor(r => r.FolderId).NotEmpty();
            RuleFor(r => r.Release).NotNull();
            RuleFor(r => r.Release.Name).NotNull();
            RuleFor(r => r.Release.Name).NotEmpty();
            RuleFor(r => r.Release.Name).MinimumLength(1);
            RuleFor(r => r.Release.Name).MaximumLength(150);
            // MinimumLength(0) never fails, so a null or empty Description is accepted. Only the
            // cap below limits it.
            RuleFor(r => r.Release.Description).MinimumLength(0);
            // 1000 characters pass, and 1001 fail.
            RuleFor(r => r.Release.Description).MaximumLength(1000);
        }
    }

    /// <summary>
    /// Delete needs at least one release id.
    /// </summary>
    public class Releases_DeleteValidator : AuthenticationDataRequestValidator<Releases_Delete>
    {
        public Releases_DeleteValidator()
        {
            RuleFor(r => r.ReleaseIds).NotNull();
            // Together with NotNull, a null array gives one error from NotNull, and an empty array
            // gives one from this rule.
            RuleFor(r => r.ReleaseIds).Must(t => t == null || t.Length > 0);
        }
    }

    public class Releases_LoadByCriteriaValidator : AuthenticationDataRequestValidator<Releases_LoadByCriteria>
    {
        public Releases_LoadByCriteriaValidator()
        {
            RuleFor(r => r.ReleaseFilterSettings).NotNull();
            // The project id is the only filter value checked.
            RuleFor(r => r.ReleaseFilterSettings.ProjectId).NotEmpty();
        }
    }

    public class Releases_LoadValidator : AuthenticationDataRequestValidator<Releases_Load>
    {
        public Releases_LoadValidator()
        {
            // NotEmpty rejects the default value, so an unset ReleaseId fails.
            RuleFor(r => r.ReleaseId).NotEmpty();
        }
    }

    /// <summary>
    /// Update keeps the add text limits without project or folder ids.
    /// </summary>
    public class Releases_UpdateValidator : AuthenticationDataRequestValidator<Releases_Update>
    {
        public Releases_UpdateValidator()
        {
            RuleFor(r => r.Release).NotNull();
            // Name must be non-null and not blank, so an update cannot clear it.
            RuleFor(r => r.Release.Name).NotNull();
            RuleFor(r => r.Release.Name).NotEmpty();
            RuleFor(r => r.Release.Name).MinimumLength(1);
            RuleFor(r => r.Release.Name).MaximumLength(150);
            RuleFor(r => r.Release.Description).MinimumLength(0);
            RuleFor(r => r.Release.Description).MaximumLength(1000);
        }
    }
}
