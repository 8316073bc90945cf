/*
 * Validates a person entity field by field and throws one exception listing every failure. Check
 * reads all person field metadata and keeps the unlocked columns marked required. It then clears
 * earlier rules and has each Check* helper register FluentValidation rules for its property when
 * ValidationHelper.CheckIfValidationNeeded returns true for that property. Validate runs the
 * collected rules against the new entity. The helpers read the required-column list that Check
 * stores just before calling them, and the two email helpers test format through IEmailValidator
 * and throw at once, before Validate runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ServiceStack.FluentValidation;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Core.Contracts.Business.Validators;
using ZALNETIA.Core.Contracts.Manager.Validation;

namespace ZALNETIA.Core.Manager.Validation.Rules.Person
{
    /// <summary>
    /// Generic over Person subtypes so one rule set serves them all. Each helper takes the base
    /// Person type, and the RuleFor lambdas reach the base properties through TPerson. In this
    /// class the inherited Validate is called only from inside Check.
    /// </summary>
    public class CheckFieldsForPerson<TPerson> : AbstractValidator<TPerson>, IValidationRule<TPerson>
        where TPerson : ZALNETIA.Common.Domain.Security.Person
    {
        #region Fields
        /// <summary>
        /// Supplies the person field metadata that Check turns into the required-column list.
        /// </summary>
        private readonly IMetadataManager _metadataManager;
        private readonly ILorbevelRequestContext _context;
        /// <summary>
        /// Format check for Email and Email2; the FluentValidation rules only cover presence and
        /// length.
        /// </summary>
        private readonly IEmailValidator _emailValidator;
        private readonly IPhoneValidator _phoneValidator;

        /// <summary>
        /// Maximum character counts passed to Length(0, max). A value of exactly max characters
        /// passes and max + 1 fails; for example, a 26-character first name fails against
        /// NameLenght 25.
        /// </summary>
        private const int PasswordLength = 255;
        private const int NameLenght = 25;
        private const int PhoneLenght = 25;
        private const int TitleLenght = 100;
        private const int CompanyNameLenght = 50;
        private const int GroupingLenght = 30;
        private const int EmailLenght = 255;
        private const int WebSiteLenght = 255;
        /// <summary>
        /// 1048576 is 1024 × 1024, the same bound as ADSearchValueLenght.
        /// </summary>
        private const int NewslettersLength = 1048576;
        private const int ContactPersonLenght = 50;
        private const int SpouseNameLenght = 50;
        private const int CommentsLenght = 255;
        private const int TimeZoneCodeLenght = 100;
        private const int ADSearchValueLenght = 1048576;
        private const int GlobalIDLenght = 32;
        #endregion

        #region LockedColumns_Required

        /// <summary>
        /// Deferred query assigned at the start of each Check and null until then, so
        /// IsColumnRequiredInProject and the helpers that call it only work inside Check. It wraps
        /// a filter over that call's metadata array, so each lookup rescans it.
        /// </summary>
        private IEnumerable<ZALNETIA.Common.Domain.Metadata> _projectRequiredColumns;
        /// <summary>
        /// True when some required, unlocked metadata entry has exactly this name. The string
        /// comparison is ordinal and case-sensitive, so callers must pass the name as stored in
        /// metadata, such as the "MI" literal used for the Mi property.
        /// </summary>
        private bool IsColumnRequiredInProject(string columnName)
        {
            return _projectRequiredColumns.Any(c => c.Name == columnName);
        }

        #endregion

        #region Ctor
        /// <summary>
        /// Only stores the collaborators; no metadata is read until Check runs.
        /// </summary>
        public CheckFieldsForPerson(IMetadataManager metadataManager
                                        , ILorbevelRequestContext context
            , IEmailValidator emailValidator
            , IPhoneValidator phoneValidator)
        {
            _metadataManager = metadataManager;
            _context = context;

            _emailValidator = emailValidator;
            _phoneValidator = phoneValidator;
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Builds a fresh rule set for this entity and runs it, returning normally when every rule
        /// passes and throwing otherwise. oldEntity is used only as the second argument to
        /// ValidationHelper.CheckIfValidationNeeded, which decides which properties get rules.
        /// </summary>
        public void Check(TPerson newEntity, TPerson oldEntity)
        {
            // A null new entity is treated as nothing to check, so no metadata is loaded and no
            // exception is thrown.
            if (newEntity == null)
            {
                return;
            }

            // All person fields are needed so every required field of the project can be checked
            ZALNETIA.Common.Domain.Metadata[] allPersonFields = _metadataManager.GetFieldsForPersons().ToArray();
            // A column counts as required here only if it is both unlocked and marked required; a
            // locked required column adds no presence rule. FirstName, LastName and Email get
            // presence rules regardless of this list.
            _projectRequiredColumns = allPersonFields.Where(f => f.IsColLocked == false && f.IsRequired == true);

            // RuleFor adds to the rules held by this validator instance, so the reset has to come
            // before the helper calls. Without it, rules registered for an earlier entity would
            // stay and run again, repeating messages.
            ClearAllRules();

            // Helper order sets the order of messages in the joined error text. The email helpers
            // can throw before the later helpers register anything.
            CheckPassword(newEntity, oldEntity);
            CheckFirstName(newEntity, oldEntity);
            CheckMi(newEntity, oldEntity);
            CheckLastName(newEntity, oldEntity);
            CheckHomePhone(newEntity, oldEntity);
            CheckWorkPhone(newEntity, oldEntity);
            CheckCellPhone(newEntity, oldEntity);
            CheckOtherPhone(newEntity, oldEntity);
            CheckPager(newEntity, oldEntity);
            CheckFax(newEntity, oldEntity);
            CheckTitle(newEntity, oldEntity);
            CheckCompanyName(newEntity, oldEntity);
            CheckGrouping(newEntity, oldEntity);
            CheckSubGrouping(newEntity, oldEntity);
            CheckEmail(newEntity, oldEntity);
            CheckEmail2(newEntity, oldEntity);
            CheckWebSite(newEntity, oldEntity);
            CheckWebSite2(newEntity, oldEntity);
            CheckDateFirstLogon(newEntity, oldEntity);
            CheckDateLastLogon(newEntity, oldEntity);
            CheckNbrTimesLogon(newEntity, oldEntity);
            CheckNewsletters(newEntity, oldEntity);
            CheckContactPerson(newEntity, oldEntity);
            CheckSpouseName(newEntity, oldEntity);
            CheckComments(newEntity, oldEntity);
            CheckTimeZoneCode(newEntity, oldEntity);
            CheckImportId(newEntity, oldEntity);
            CheckPrimaryDeptId(newEntity, oldEntity);
            CheckLogonAttempts(newEntity, oldEntity);
            CheckGlobalID(newEntity, oldEntity);
            CheckADSearchValue(newEntity, oldEntity);

            // Runs every rule registered above. A property with two rules, such as Mi with both a
            // length rule and a required rule, can contribute one message per failing rule.
            var validationResult = Validate(newEntity);
            if (!validationResult.IsValid)
            {
                // All messages go into one exception, separated by "; ". For example, an empty
                // FirstName and a 30-character LastName give the FirstName required message and
                // the LastName length message, the latter with {MaxLength} filled as 25 and
                // {TotalLength} as 30.
                throw new Exception(string.Join("; ",
                                                validationResult.Errors.Select(x => x.ErrorMessage)));
            }
        }

        /// <summary>
        /// Batch form required by the interface. The other entities in newEntities are not
        /// consulted, so each entity is checked alone.
        /// </summary>
        public void Check(TPerson newEntity, TPerson oldEntity, List<TPerson> newEntities)
        {
            Check(newEntity, oldEntity);
        }
        #endregion

        #region Property Validation

        private void CheckPassword(ZALNETIA.Common.Domain.Security.Person newEntity, ZALNETIA.Common.Domain.Security.Person oldEntity)
        {
            // Rules for a property are added only when this helper returns true for it; otherwise
            // that property goes unchecked for this entity, even if metadata marks it required.
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Password))
            {
                // Length passes a null value, so this rule alone never makes the field mandatory;
                // the separate Must rule below does that.
                RuleFor(x => x.Password).Length(0, PasswordLength)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                if (IsColumnRequiredInProject("Password"))
                {
                    // Whitespace-only counts as missing: "   " fails here even though it passes
                    // the length rule.
                    RuleFor(x => x.Password).Must(s => !String.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }
        
        private void CheckFirstName(ZALNETIA.Common.Domain.Security.Person newEntity, ZALNETIA.Common.Domain.Security.Person oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.FirstName))
            {
                // First name is always mandatory, whatever the metadata says. Each WithMessage
                // applies to the validator just before it: the first to Must, the second to
                // Length.
                RuleFor(x => x.FirstName).Must(s => !string.IsNullOrWhiteSpace(s))
                .WithMessage("'{PropertyName}' is required but was missing, please try again.")
                    .Length(0, NameLenght)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }
        
        private void CheckMi(ZALNETIA.Common.Domain.Security.Person newEntity, ZALNETIA.Common.Domain.Security.Person oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Mi))
            {
                RuleFor(x => x.Mi).Length(0, NameLenght)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                // The metadata lookup uses "MI" in capitals, not the property name Mi, and the
                // match is exact.
                if (IsColumnRequiredInProject("MI"))
                {
                    RuleFor(x => x.Mi).Must(s => !String.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }
        
        private void CheckLastName(ZALNETIA.Common.Domain.Security.Person newEntity, ZALNETIA.Common.Domain.Security.Person oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.LastName))
            {
                // Same pattern as first name: always mandatory and at most NameLenght (25)
                // characters, with each message bound to the validator before it.
                RuleFor(x => x.LastName).Must(s => !string.IsNullOrWhiteSpace(s))
                .WithMessage("'{PropertyName}' is required but was missing, please try again.")
                    .Length(0, NameLenght)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }

        private void CheckHomePhone(ZALNETIA.Common.Domain.Security.Person newEntity, ZALNETIA.Common.Domain.Security.Person oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.HomePhone))
            {
                // Home, work, cell and other phone, pager and fax all share PhoneLenght (25). Only
                // length and optional presence are checked, not phone format.
                RuleFor(x => x.HomePhone).Length(0, PhoneLenght)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                if (IsColumnRequiredInProject("HomePhone"))
                {
                    RuleFor(x => x.HomePhone).Must(s => !String.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }
        
        private void CheckWorkPhone(ZALNETIA.Common.Domain.Security.Person newEntity, ZALNETIA.Common.Domain.Security.Person oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.WorkPhone))
            {
                RuleFor(x => x.WorkPhone).Length(0, PhoneLenght)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                // The literal "WorkPhone" must equal the metadata name exactly, or no required
                // rule is added even when the project requires the column.
                if (IsColumnRequiredInProject("WorkPhone"))
                {
                    RuleFor(x => x.WorkPhone).Must(s => !String.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }
        
        private void CheckCellPhone(ZALNETIA.Common.Domain.Security.Person newEntity, ZALNETIA.Common.Domain.Security.Person oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.CellPhone))
            {
                // A 26-character cell phone fails this rule; null or empty passes unless the
                // required rule below is added.
                RuleFor(x => x.CellPhone).Length(0, PhoneLenght)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                if (IsColumnRequiredInProject("CellPhone"))
                {
                    RuleFor(x => x.CellPhone).Must(s => !String.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        private void CheckOtherPhone(ZALNETIA.Common.Domain.Security.Person newEntity, ZALNETIA.Common.Domain.Security.Person oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.OtherPhone))
            {
                // Length-only unless metadata marks "OtherPhone" required and unlocked.
                RuleFor(x => x.OtherPhone).Length(0, PhoneLenght)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                if (IsColumnRequiredInProject("OtherPhone"))
                {
                    RuleFor(x => x.OtherPhone).Must(s => !String.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }
        
        private void CheckPager(ZALNETIA.Common.Domain.Security.Person newEntity, ZALNETIA.Common.Domain.Security.Person oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Pager))
            {
                // Pager uses the same 25-character PhoneLenght cap as the phone numbers.
                RuleFor(x => x.Pager).Length(0, PhoneLenght)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                if (IsColumnRequiredInProject("Pager"))
                {
                    RuleFor(x => x.Pager).Must(s => !String.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        private void CheckFax(ZALNETIA.Common.Domain.Security.Person newEntity, ZALNETIA.Common.Domain.Security.Person oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Fax))
            {
                // Fax follows the phone pattern: a 25-character cap, plus presence when the
                // project requires it.
                RuleFor(x => x.Fax).Length(0, PhoneLenght)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                if (IsColumnRequiredInProject("Fax"))
                {
                    RuleFor(x => x.Fax).Must(s => !String.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }
        
        private void CheckTitle(ZALNETIA.Common.Domain.Security.Person newEntity, ZALNETIA.Common.Domain.Security.Person oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Title))
            {
                // Title allows up to TitleLenght (100) characters, four times the phone limit.
                RuleFor(x => x.Title).Length(0, TitleLenght)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                if (IsColumnRequiredInProject("Title"))
                {
                    RuleFor(x => x.Title).Must(s => !String.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }
        
        private void CheckCompanyName(ZALNETIA.Common.Domain.Security.Person newEntity, ZALNETIA.Common.Domain.Security.Person oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.CompanyName))
            {
                // CompanyName allows up to 50 characters; whether it is mandatory depends only on
                // project metadata.
                RuleFor(x => x.CompanyName).Length(0, CompanyNameLenght)
                .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                if (IsColumnRequiredInProject("CompanyName"))
                {
                    RuleFor(x => x.CompanyName).Must(s => !String.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        private void CheckGrouping(ZALNETIA.Common.Domain.Security.Person newEntity, ZALNETIA.Common.Domain.Security.Person oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Grouping))
            {
                // Grouping and SubGrouping share GroupingLenght (30).
                RuleFor(x => x.Grouping).Length(0, GroupingLenght)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");


                if (IsColumnRequiredInProject("Grouping"))
                {
                    RuleFor(x => x.Grouping).Must(s => !String.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        private void CheckSubGrouping(ZALNETIA.Common.Domain.Security.Person newEntity, ZALNETIA.Common.Domain.Security.Person oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.SubGrouping))
            {
                RuleFor(x => x.SubGrouping).Length(0, GroupingLenght)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                // Each grouping column is looked up by its own name, so a project can require one
                // without the other.
                if (IsColumnRequiredInProject("SubGrouping"))
                {
                    RuleFor(x => x.SubGrouping).Must(s => !String.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }
        
        private void CheckEmail(ZALNETIA.Common.Domain.Security.Person newEntity, ZALNETIA.Common.Domain.Security.Person oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Email))
            {
                // Email is always mandatory and capped at 255 characters, independent of metadata.
                RuleFor(x => x.Email).Must(s => !String.IsNullOrWhiteSpace(s)).WithMessage("'{PropertyName}' is required but was missing, please try again.")
                    .Length(0, EmailLenght)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                // The format check runs now, while rules are still being collected, and throws its
                // own exception. A badly formed email therefore stops Check before Validate, and
                // no rule messages for this entity are reported with it.
                if (!_emailValidator.IsValid(newEntity.Email))
                {
                    throw new Exception("The specified email address is invalid. Please specify a valid email address.");
                }
            }
        }
        
        private void CheckEmail2(ZALNETIA.Common.Domain.Security.Person newEntity, ZALNETIA.Common.Domain.Security.Person oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Email2))
            {
                RuleFor(x => x.Email2).Length(0, EmailLenght)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                // Email2 is optional: a null, empty or whitespace value skips the format check,
                // while any other value must satisfy the email validator or Check throws
                // immediately.
                if (!String.IsNullOrWhiteSpace(newEntity.Email2) && !_emailValidator.IsValid(newEntity.Email2))
                {
                    throw new Exception("The specified email address is invalid. Please specify a valid email address.");
                }
            }
        }

        private void CheckWebSite(ZALNETIA.Common.Domain.Security.Person newEntity, ZALNETIA.Common.Domain.Security.Person oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.WebSite))
            {
                RuleFor(x => x.WebSite).Length(0, WebSiteLenght)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");


                // Metadata can make WebSite required; WebSite2 below only ever has a length cap.
                if (IsColumnRequiredInProject("WebSite"))
                {
                    RuleFor(x => x.WebSite).Must(s => !String.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }
        
        private void CheckWebSite2(ZALNETIA.Common.Domain.Security.Person newEntity, ZALNETIA.Common.Domain.Security.Person oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.WebSite2))
            {
                // No presence rule is added for WebSite2, whatever the metadata says.
                RuleFor(x => x.WebSite2).Length(0, WebSiteLenght)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }

        private void CheckDateFirstLogon(ZALNETIA.Common.Domain.Security.Person newEntity, ZALNETIA.Common.Domain.Security.Person oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.DateFirstLogon))
            {
                // With no required metadata entry this date gets no rule at all.
                if (IsColumnRequiredInProject("DateFirstLogon"))
                {
                    // A DateTime that was never set equals DateTime.MinValue and fails
                    // GreaterThan, so that value is what counts as missing.
                    RuleFor(x => x.DateFirstLogon).GreaterThan(DateTime.MinValue)
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        private void CheckDateLastLogon(ZALNETIA.Common.Domain.Security.Person newEntity, ZALNETIA.Common.Domain.Security.Person oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.DateLastLogon))
            {
                if (IsColumnRequiredInProject("DateLastLogon"))
                {
                    // Same missing-date test as DateFirstLogon, driven by the "DateLastLogon"
                    // metadata entry.
                    RuleFor(x => x.DateLastLogon).GreaterThan(DateTime.MinValue)
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }
        
        private void CheckNbrTimesLogon(ZALNETIA.Common.Domain.Security.Person newEntity, ZALNETIA.Common.Domain.Security.Person oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.NbrTimesLogon))
            {
                // Any negative count fails; zero is allowed.
                RuleFor(x => x.NbrTimesLogon).GreaterThanOrEqualTo(0)
                    .WithMessage("'{PropertyName}' must be non-negative, please try again.");
                
            }
        }

        private void CheckNewsletters(ZALNETIA.Common.Domain.Security.Person newEntity, ZALNETIA.Common.Domain.Security.Person oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Newsletters))
            {
                // Only a length cap; Newsletters is never made required here.
                RuleFor(x => x.Newsletters).Length(0, NewslettersLength)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }

        private void CheckContactPerson(ZALNETIA.Common.Domain.Security.Person newEntity, ZALNETIA.Common.Domain.Security.Person oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.ContactPerson))
            {
                // Length-only, capped at 50; no required-column lookup is made for ContactPerson.
                RuleFor(x => x.ContactPerson).Length(0, ContactPersonLenght)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }
        
        private void CheckSpouseName(ZALNETIA.Common.Domain.Security.Person newEntity, ZALNETIA.Common.Domain.Security.Person oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.SpouseName))
            {
                RuleFor(x => x.SpouseName).Length(0, SpouseNameLenght)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");


                // SpouseName is capped at 50 characters and becomes mandatory only through
                // metadata.
                if (IsColumnRequiredInProject("SpouseName"))
                {
                    RuleFor(x => x.SpouseName).Must(s => !String.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }
        
        private void CheckComments(ZALNETIA.Common.Domain.Security.Person newEntity, ZALNETIA.Common.Domain.Security.Person oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Comments))
            {
                // Comments allows up to 255 characters, the same limit as email and web site.
                RuleFor(x => x.Comments).Length(0, CommentsLenght)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                if (IsColumnRequiredInProject("Comments"))
                {
                    RuleFor(x => x.Comments).Must(s => !String.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }
        
        private void CheckTimeZoneCode(ZALNETIA.Common.Domain.Security.Person newEntity, ZALNETIA.Common.Domain.Security.Person oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.TimeZoneCode))
            {
                RuleFor(x => x.TimeZoneCode).Length(0, TimeZoneCodeLenght)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");


                // Presence is checked when metadata requires it; whether the value names a real
                // time zone is not checked.
                if (IsColumnRequiredInProject("TimeZoneCode"))
                {
                    RuleFor(x => x.TimeZoneCode).Must(s => !String.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        private void CheckImportId(ZALNETIA.Common.Domain.Security.Person newEntity, ZALNETIA.Common.Domain.Security.Person oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.ImportId))
            {
                // Negative ids always fail this rule, whether or not the column is required.
                RuleFor(x => x.ImportId).GreaterThanOrEqualTo(0)
                    .WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");


                if (IsColumnRequiredInProject("ImportId"))
                {
                    // Two rules now apply to one property. A value of 0 passes the first but fails
                    // this one with the required message, so 0 means no import id; -1 fails both
                    // and yields two messages.
                    RuleFor(x => x.ImportId).GreaterThan(0)
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }
        
        private void CheckPrimaryDeptId(ZALNETIA.Common.Domain.Security.Person newEntity, ZALNETIA.Common.Domain.Security.Person oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.PrimaryDeptId))
            {
                // Zero is accepted, and no required rule is added for PrimaryDeptId.
                RuleFor(x => x.PrimaryDeptId).GreaterThanOrEqualTo(0)
                    .WithMessage("'{PropertyName}' must be non-negative, please try again.");
            }
        }
        
        private void CheckLogonAttempts(ZALNETIA.Common.Domain.Security.Person newEntity, ZALNETIA.Common.Domain.Security.Person oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.LogonAttempts))
            {
                // A count of zero passes; only negatives fail.
                RuleFor(x => x.LogonAttempts).GreaterThanOrEqualTo(0)
                    .WithMessage("'{PropertyName}' must be non-negative, please try again.");

            }
        }

        private void CheckGlobalID(ZALNETIA.Common.Domain.Security.Person newEntity, ZALNETIA.Common.Domain.Security.Person oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.GlobalID))
            {
                // Capped at GlobalIDLenght (32) characters, so a 33-character value fails; there
                // is no presence rule.
                RuleFor(x => x.GlobalID).Length(0, GlobalIDLenght)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }

        private void CheckADSearchValue(ZALNETIA.Common.Domain.Security.Person newEntity, ZALNETIA.Common.Domain.Security.Person oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.ADSearchValue))
            {
                // ADSearchValue shares the 1048576-character cap with Newsletters.
                RuleFor(x => x.ADSearchValue).Length(0, ADSearchValueLenght)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                if (IsColumnRequiredInProject("ADSearchValue"))
                {
                    // Unlike Newsletters, this column can be made mandatory by project metadata.
                    RuleFor(x => x.ADSearchValue).Must(s => !String.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        #endregion
    }
}
