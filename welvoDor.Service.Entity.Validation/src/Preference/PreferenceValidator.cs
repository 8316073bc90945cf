/*
 * Validates project preference requests: deleting by ids, reading by code, checking whether an
 * entity type or a file extension is restricted, and adding a preference value. Every check uses
 * NotEmpty or NotNull on request members.
 */
using ServiceStack.FluentValidation;
using welvoDor.Service.Entity.DTO.Preference;
using welvoDor.Service.Entity.Validation.Common;

namespace welvoDor.Service.Entity.Validation.Preference
{
    public class Preferences_DeleteProjectPreferenceValidator : AuthenticationDataRequestValidator<Preferences_DeleteProjectPreference>
    {
        public Preferences_DeleteProjectPreferenceValidator()
        {
            // NotEmpty rejects null as well as an empty or default value, so the ids need no
            // separate NotNull rule.
            RuleFor(r => r.ProjectPreferenceIds).NotEmpty();
        }
    }

    public class Preferences_GetProjPreferenceByCodeValidator : AuthenticationDataRequestValidator<Preferences_GetProjPreferenceByCode>
    {
        public Preferences_GetProjPreferenceByCodeValidator()
        {
            RuleFor(r => r.PreferenceCode).NotEmpty();
        }
    }

    public class Preferences_IsEntityRestrictedValidator : AuthenticationDataRequestValidator<Preferences_IsEntityRestricted>
    {
        public Preferences_IsEntityRestrictedValidator()
        {
            RuleFor(r => r.ProjectId).NotEmpty();
            RuleFor(r => r.EntityType).NotEmpty();
        }
    }

    public class Preferences_IsExtensionRestrictedValidator : AuthenticationDataRequestValidator<Preferences_IsExtensionRestricted>
    {
        public Preferences_IsExtensionRestrictedValidator()
        {
            RuleFor(r => r.ProjectId).NotEmpty();
            // Only null is rejected here, so an empty extension value still passes validation.
            RuleFor(r => r.Extension).NotNull();
        }
    }

    public class Preferences_ProjPreferenceAddValidator : AuthenticationDataRequestValidator<Preferences_ProjPreferenceAdd>
    {
        public Preferences_ProjPreferenceAddValidator()
        {
            RuleFor(r => r.ProjectId).NotEmpty();
            RuleFor(r => r.Preferences).NotNull();
            RuleFor(r => r.Preferences.PreferenceId).NotEmpty();
            // The preference id and value are read from the Preferences object, which the rule
            // above requires.
            RuleFor(r => r.Preferences.ProjectPreferenceValue).NotEmpty();
        }
    }
}
