/*
 * Declares the FluentValidation rules for four custom-field requests: adding a look-up value,
 * adding a field, deleting fields and loading them. Each validator derives from
 * AuthenticationDataRequestValidator and registers its rules in its constructor, adding them to
 * whatever the base class checks. Every rule runs and reports its own failure.
 */
using ServiceStack.FluentValidation;
using welvoDor.Service.Entity.DTO.CustomField;
using welvoDor.Service.Entity.Validation.Common;

namespace welvoDor.Service.Entity.Validation.CustomField
{
    public class CustomFields_AddLookUpValidator : AuthenticationDataRequestValidator<CustomFields_AddLookUp>
    {
        public CustomFields_AddLookUpValidator()
        {
            RuleFor(r => r.ProjectId).NotEmpty();
            RuleFor(r => r.FieldId).NotEmpty();
            RuleFor(r => r.NewLookUp).NotNull();
            RuleFor(r => r.NewLookUp.Name).NotNull();
            // A whitespace-only Name such as "  " passes NotNull but fails this rule, and a null
            // Name fails both rules.
            RuleFor(r => r.NewLookUp.Name).NotEmpty();
        }
    }

    public class CustomFields_AddValidator : AuthenticationDataRequestValidator<CustomFields_Add>
    {
        public CustomFields_AddValidator()
        {
            RuleFor(r => r.CustomField).NotNull();
            RuleFor(r => r.CustomField.Name).NotNull();
            RuleFor(r => r.CustomField.Name).NotEmpty();
            RuleFor(r => r.CustomField.EntityType).NotEmpty();
        }
    }

    public class CustomFields_DeleteValidator : AuthenticationDataRequestValidator<CustomFields_Delete>
    {
        public CustomFields_DeleteValidator()
        {
            RuleFor(r => r.CustomFieldIds).NotNull();
            // Null passes this rule and is reported by the NotNull rule above, so an empty array
            // is the only case this rule rejects.
            RuleFor(r => r.CustomFieldIds).Must(c => c == null || c.Length > 0);
        }
    }

    public class CustomFields_LoadValidator : AuthenticationDataRequestValidator<CustomFields_Load>
    {
        public CustomFields_LoadValidator()
        {
            RuleFor(r => r.CustomFieldFilterSettings).NotNull();
            RuleFor(r => r.CustomFieldFilterSettings.ProjectId).NotEmpty();
        }
    }
}
