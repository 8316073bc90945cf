/*
 * Declares one FluentValidation validator per contact request: add, delete, criteria load, single
 * load and update. Each constructor registers its rules, and every rule is checked separately, so
 * one bad field can produce more than one error. Add and update share identical name checks and
 * differ only in the project id. The load and delete validators check only that ids or filter
 * settings are present.
 */
using ServiceStack.FluentValidation;
using welvoDor.Service.Entity.DTO.Contact;
using welvoDor.Service.Entity.Validation.Common;

namespace welvoDor.Service.Entity.Validation.Contact
{
    /// <summary>
    /// First and last names are required, each 1 to 100 characters.
    /// </summary>
    public class Contacts_AddValidator : AuthenticationDataRequestValidator<Contacts_Add>
    {
        public Contacts_AddValidator()
        {
            // NotEmpty also rejects the type's default value, such as 0 or an empty Guid, not only
            // null.
            RuleFor(r => r.ProjectId).NotEmpty();
            RuleFor(r => r.Contact).NotNull();
            RuleFor(r => r.Contact.FirstName).NotNull();
            // A null FirstName fails both NotNull and this rule, giving two errors. An empty ""
            // fails this rule and MinimumLength(1) below. "   " fails only this rule, since
            // whitespace counts as empty but still has length 3.
            RuleFor(r => r.Contact.FirstName).NotEmpty();
            RuleFor(r => r.Contact.FirstName).MinimumLength(1);
            // A 101-character name fails here, and 100 characters pass.
            RuleFor(r => r.Contact.FirstName).MaximumLength(100);
            RuleFor(r => r.Contact.LastName).NotNull();
            RuleFor(r => r.Contact.LastName).NotEmpty();
            RuleFor(r => r.Contact.LastName).MinimumLength(1);
            RuleFor(r => r.Contact.LastName).MaximumLength(100);
            // A null MiddleName passes because length rules skip null values, but an empty string
            // fails this minimum of 1.
            RuleFor(r => r.Contact.MiddleName).MinimumLength(1);
            RuleFor(r => r.Contact.MiddleName).MaximumLength(100);
        }
    }

    /// <summary>
    /// Delete needs at least one contact id.
    /// </summary>
    public class Contacts_DeleteValidator : AuthenticationDataRequestValidator<Contacts_Delete>
    {
        public Contacts_DeleteValidator()
        {
            RuleFor(r => r.ContactIds).NotNull();
            // Null is let through here so that a missing array is reported once, by NotNull above.
            // A zero-length array fails only this rule.
            RuleFor(r => r.ContactIds).Must(t => t == null || t.Length > 0);
        }
    }

    public class Contacts_LoadByCriteriaValidator : AuthenticationDataRequestValidator<Contacts_LoadByCriteria>
    {
        public Contacts_LoadByCriteriaValidator()
        {
            RuleFor(r => r.ContactFilterSettings).NotNull();
            RuleFor(r => r.ContactFilterSettings.ProjectId).NotEmpty();
        }
    }

    public class Contacts_LoadValidator : AuthenticationDataRequestValidator<Contacts_Load>
    {
        public Contacts_LoadValidator()
        {
            RuleFor(r => r.ContactId).NotEmpty();
        }
    }

    /// <summary>
    /// Update uses the same name rules as add, without the project id.
    /// </summary>
    public class Contacts_UpdateValidator : AuthenticationDataRequestValidator<Contacts_Update>
    {
        public Contacts_UpdateValidator()
        {
            RuleFor(r => r.Contact).NotNull();
            RuleFor(r => r.Contact.FirstName).NotNull();
            RuleFor(r => r.Contact.FirstName).NotEmpty();
            RuleFor(r => r.Contact.FirstName).MinimumLength(1);
            RuleFor(r => r.Contact.FirstName).MaximumLength(100);
            RuleFor(r => r.Contact.LastName).NotNull();
            RuleFor(r => r.Contact.LastName).NotEmpty();
            RuleFor(r => r.Contact.LastName).MinimumLength(1);
            RuleFor(r => r.Contact.LastName).MaximumLength(100);
            RuleFor(r => r.Contact.MiddleName).MinimumLength(1);
            RuleFor(r => r.Contact.MiddleName).MaximumLength(100);
        }
    }
}
