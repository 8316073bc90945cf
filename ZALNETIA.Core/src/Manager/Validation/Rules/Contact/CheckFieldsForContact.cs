/*
 * Validates a Contact being saved by building a fresh FluentValidation rule set on every Check
 * call and then running it. Check loads the project's field metadata and the workflow columns
 * required for the contact's new status into fields, then calls one helper per named field and one
 * per custom slot. Each helper adds length, range and required rules when its field needs checking
 * against the old entity, or only workflow-required rules when just the status needs checking. The
 * helpers read the loaded column sets, so they depend on Check having filled them first. Failed
 * rules end in one exception listing every message, while a rejected email throws at once, before
 * any rule runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ServiceStack.FluentValidation;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business.Validators;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Manager.Validation;

namespace ZALNETIA.Core.Manager.Validation.Rules.Contact
{
    using ColumnWorkflow = ZALNETIA.Common.Domain.ColumnWorkflow;
    /// <summary>
    /// Serves both as a FluentValidation validator and as an IValidationRule. The rules it
    /// registers on itself through RuleFor are built inside Check rather than in the constructor,
    /// because which rules apply depends on the project, the new status and which fields need
    /// checking for this particular save.
    /// </summary>
    public class CheckFieldsForContact : AbstractValidator<Common.Domain.Contact>, IValidationRule<Common.Domain.Contact>
    {
        #region Private Fields

        private readonly IMetadataManager _metadataManager;
        private readonly IColumnWorkflowManager _columnWorkflowManager;
        /// <summary>
        /// Supplies ProjId, which selects the project metadata and workflow columns, and DeptId,
        /// which selects the users accepted as assignee or owner.
        /// </summary>
        private readonly ILorbevelRequestContext _context;
        /// <summary>
        /// Source of the user ids that Persons returns for the assignee and owner membership rules.
        /// </summary>
        private readonly IPersonDeptRepository _personDeptsRepository;

        /// <summary>
        /// The email validator is called directly inside CheckEmail rather than wrapped in a rule,
        /// so its verdict takes effect while rules are still being built.
        /// </summary>
        private readonly IEmailValidator _emailValidator;
        private readonly IPhoneValidator _phoneValidator;

        /// <summary>
        /// Project fields that are required and not locked; a column named here must be non-blank
        /// whenever its own field needs checking, but not when only the status needs checking.
        /// </summary>
        private IEnumerable<Metadata> _projectRequiredColumns;
        /// <summary>
        /// Required workflow columns for this project, the Contact entity and the new entity's
        /// status; matched by ColName and applied both when the field itself and when only the
        /// status needs checking.
        /// </summary>
        private IEnumerable<ColumnWorkflow> _workflowRequiredColumns;
        /// <summary>
        /// Every project field whose Name contains "Custom"; read only to turn an internal name
        /// such as Custom5 into the caption used in messages.
        /// </summary>
        private IEnumerable<Metadata> _customColumns;

        /// <summary>
        /// Character limits passed to Length(0, n): TextLength and CustomLength apply to the custom
        /// slots, the rest to the named fields.
        /// </summary>
        private const int TextLength = 100;
        private const int CustomLength = 8000;
        private const int ContactPersonLength = 50;
        private const int CompanyNameLength = 50;
        private const int EmailLength = 255;
        private const int TitleLength = 255;
        private const int WorkPhoneLength = 25;
        private const int HomePhoneLength = 25;
        private const int CellPhoneLength = 25;
        private const int OtherPhoneLength = 25;
        private const int PagerLength = 25;
        private const int FaxLength = 25;
        private const int WebsiteLength = 255;
        private const int StatusCodeLength = 100;
        private const int ContactTypeLength = 100;
        private const int DescriptionLength = 1000;
        private const int PrimaryAddressLength = 1000;
        private const int OutlookIdLength = 100;

        #endregion
        #region Constructors

        /// <summary>
        /// Only stores dependencies; nothing is loaded here, because the project, department and
        /// status are known only when Check is called.
        /// </summary>
        public CheckFieldsForContact(IMetadataManager metadataManager, ILorbevelRequestContext context, IColumnWorkflowManager columnWorkflowManager, IPersonDeptRepository personDeptsRepository, IEmailValidator emailValidator, IPhoneValidator phoneValidator)
        {
            _metadataManager = metadataManager;
            _context = context;
            _columnWorkflowManager = columnWorkflowManager;
            _personDeptsRepository = personDeptsRepository;
            _emailValidator = emailValidator;
            _phoneValidator = phoneValidator;
        }

        #endregion

        #region Private Props

        private List<int> _persons;

        /// <summary>
        /// Ids of the users in the request's department, used by the assignee and owner rules to
        /// accept only members of that department.
        /// </summary>
        private List<int> Persons
        {
            get
            {
                // While _persons is null, each access reads the ids for the current DeptId from
                // the repository and returns them; otherwise the held list is returned.
                if (_persons == null)
                {
                    var deptId = _context.DeptId;
                    return _personDeptsRepository
                               .GetUsersByDeptId(deptId)
                               .Select(p => p.Id)
                               .ToList();
                }

                return _persons;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// True when the workflow for the new status lists columnName as required. Names are
        /// compared exactly against the column naming, which differs from property names in places,
        /// e.g. "AssignedToName" for AssigneeUserId and "Status" for StatusCode.
        /// </summary>
        private bool IsColumnRequiredInWorkflow(string columnName)
        {
            return _workflowRequiredColumns.Any(c => c.ColName == columnName);
        }

        /// <summary>
        /// True when project metadata marks columnName as required; locked required fields never
        /// match, because Check filters them out.
        /// </summary>
        private bool IsColumnRequiredInProject(string columnName)
        {
            return _projectRequiredColumns.Any(c => c.Name == columnName);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Entry point: loads the column sets, registers the rules that apply to this save, runs
        /// them and throws when any fails. oldEntity is passed to CheckIfValidationNeeded so each
        /// helper can decide whether its field needs checking.
        /// </summary>
        public void Check(Common.Domain.Contact newEntity, Common.Domain.Contact oldEntity)
        {
            // A null new entity adds no rules and throws nothing.
            if (newEntity == null)
            {
                return;
            }

            // ToArray reads the metadata once, so the two deferred filters below re-scan this
            // array instead of calling GetProjectFields again on every lookup.
            var allProjectRequiredFields = _metadataManager.GetProjectFields(EntityCode.Contact, _context.ProjId).ToArray();
            _projectRequiredColumns = allProjectRequiredFields.Where(f => f.IsColLocked == false && f.IsRequired);
            _customColumns = allProjectRequiredFields.Where(f => f.Name.Contains("Custom"));

            // Filtered by the new entity's StatusCode, so the required columns are those of the
            // status being saved, not the old one.
            _workflowRequiredColumns = _columnWorkflowManager
                .GetCollection(c => c.ProjectId == _context.ProjId && c.EntityCode == EntityCode.Contact.ToString()
                                                      && c.Status == newEntity.StatusCode && c.Type == WorkflowColumnType.Required);

            // Called after the column sets are loaded and before any helper, since every helper
            // adds rules to this same validator instance and Validate below runs whatever is
            // registered at that point.
            ClearAllRules();
            
            // Rules are registered in this order. CheckEmail can throw partway through, in which
            // case the helpers after it add nothing and Validate is never reached.
            CheckContactPerson(newEntity, oldEntity);
            CheckCompanyName(newEntity, oldEntity);
            CheckEmail(newEntity, oldEntity);
            CheckTitle(newEntity, oldEntity);
            CheckWorkPhone(newEntity, oldEntity);
            CheckHomePhone(newEntity, oldEntity);
            CheckCellPhone(newEntity, oldEntity);
            CheckOtherPhone(newEntity, oldEntity);
            CheckPager(newEntity, oldEntity);
            CheckFax(newEntity, oldEntity);
            CheckWebsite(newEntity, oldEntity);
            CheckStatusCode(newEntity, oldEntity);
            CheckContactType(newEntity, oldEntity);
            CheckDescription(newEntity, oldEntity);
            CheckDate1stContact(newEntity, oldEntity);
            CheckDateCallBack(newEntity, oldEntity);
            CheckAssigneeUserId(newEntity, oldEntity);
            CheckOwnerUserId(newEntity, oldEntity);
            CheckPrimaryAddress(newEntity, oldEntity);
            CheckFolderId(newEntity, oldEntity);
            CheckImportId(newEntity, oldEntity);
            CheckOutlookId(newEntity, oldEntity);
            // Slots 0 to 9 map to Custom1 to Custom10 and allow up to 8000 characters.
            for (var numCustom = 0; numCustom < 10; numCustom++)
            {
                CheckCustom(newEntity, oldEntity, numCustom, CustomLength);
            }

            // Slots 10 to 89 map to Custom11 to Custom90 and allow up to 100 characters; for
            // example slot 10 is checked under the name Custom11.
            for (var numCustom = 10;
                 numCustom < 90;
                 numCustom++)
            {
                CheckCustom(newEntity, oldEntity, numCustom, TextLength);
            }
            
            // Runs every rule registered above and collects all failures, not just the first.
            var result = Validate(newEntity);
            if (!result.IsValid)
            {
                // Messages are joined with "; ", so two failures give one exception whose message
                // reads "first message; second message".
                throw new Exception(string.Join("; ", result.Errors.Select(x => x.ErrorMessage)));
            }
        }

        /// <summary>
        /// Adds rules for one custom slot. numCustom is zero-based while the column name is
        /// one-based, so numCustom 12 checks CustomValues[12] under the name Custom13 with the
        /// given length limit. numCustom is a parameter, so each registered lambda keeps its own
        /// index.
        /// </summary>
        private void CheckCustom(Common.Domain.Contact newEntity, Common.Domain.Contact oldEntity, int numCustom, int length)
        {
            string customFieldInternalName = string.Format("Custom{0}", numCustom + 1);
            // The caption for messages comes from the custom column whose Name equals the internal
            // name exactly, falling back to the internal name when none matches or its Caption is
            // null.
            string customFieldName =
                _customColumns
                .FirstOrDefault(c => c.Name == customFieldInternalName)?.Caption ??
                customFieldInternalName;
            // First branch when the slot itself needs checking: length always, non-blank when
            // project or workflow requires it. Second branch when only the status needs checking:
            // non-blank only when the new status's workflow requires it; project-required columns
            // are not checked there.
            if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.CustomValues[numCustom]))
            {
                // Length accepts a null value, so an empty slot fails only through the separate
                // required rule. WithName sets the text used for {PropertyName} in the message.
                RuleFor(x => x.CustomValues[numCustom])
                    .Length(0, length)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.")
                    .WithName(customFieldName);

                if (IsColumnRequiredInWorkflow(customFieldInternalName) || IsColumnRequiredInProject(customFieldInternalName))
                {
                    RuleFor(x => x.CustomValues[numCustom])
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.")
                        .WithName(customFieldName);
                }
            }
            else if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.StatusCode))
            {
                // Example: the status moves to one whose workflow requires Custom3 while
                // CustomValues[2] is unchanged; only this non-blank rule is added for that slot.
                if (IsColumnRequiredInWorkflow(customFieldInternalName))
                {
                    RuleFor(x => x.CustomValues[numCustom])
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.")
                        .WithName(customFieldName);
                }
            }
        }

        /// <summary>
        /// Unlike the other text fields, ContactPerson is required whenever it needs checking,
        /// regardless of metadata, and no rule is added when only the status needs checking.
        /// </summary>
        private void CheckContactPerson(Common.Domain.Contact newEntity, Common.Domain.Contact oldEntity)
        {
            if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.ContactPerson))
            {
                // Each WithMessage applies to the rule just before it, so the first message
                // belongs to the Must check and the second to the Length check of 50 characters.
                RuleFor(x => x.ContactPerson)
                    .Must(s => !string.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.")
                    .Length(0, ContactPersonLength)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }

        /// <summary>
        /// Sets the pattern most named fields follow: length and project-or-workflow presence when
        /// the field needs checking, workflow presence alone when only the status does. The limit
        /// is 50 characters.
        /// </summary>
        private void CheckCompanyName(Common.Domain.Contact newEntity, Common.Domain.Contact oldEntity)
        {
            if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.CompanyName))
            {
                RuleFor(x => x.CompanyName)
                    .Length(0, CompanyNameLength)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                if (IsColumnRequiredInWorkflow("CompanyName") || IsColumnRequiredInProject("CompanyName"))
                {
                    RuleFor(x => x.CompanyName)
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.StatusCode))
            {
                if (IsColumnRequiredInWorkflow("CompanyName"))
                {
                    RuleFor(x => x.CompanyName)
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        /// <summary>
        /// Same pattern with a 255 character limit, plus a format check through the email validator
        /// when the email needs checking.
        /// </summary>
        private void CheckEmail(Common.Domain.Contact newEntity, Common.Domain.Contact oldEntity)
        {
            if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.Email))
            {
                RuleFor(x => x.Email)
                    .Length(0, EmailLength)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                if (IsColumnRequiredInWorkflow("Email") || IsColumnRequiredInProject("Email"))
                {
                    RuleFor(x => x.Email)
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }

                // Applied outside the rule set, so a rejection throws here before Validate runs
                // and before any length or required message is reported for this or later fields.
                // How null or empty input is treated is up to IEmailValidator.
                if (!_emailValidator.IsValid(newEntity.Email))
                {
                    throw new Exception("The specified email address is invalid. Please specify a valid email address.");
                }
            }
            else if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.StatusCode))
            {
                if (IsColumnRequiredInWorkflow("Email"))
                {
                    RuleFor(x => x.Email)
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        /// <summary>
        /// Same pattern with a 255 character limit and the column name "Title".
        /// </summary>
        private void CheckTitle(Common.Domain.Contact newEntity, Common.Domain.Contact oldEntity)
        {
            if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.Title))
            {
                RuleFor(x => x.Title)
                    .Length(0, TitleLength)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                if (IsColumnRequiredInWorkflow("Title") || IsColumnRequiredInProject("Title"))
                {
                    RuleFor(x => x.Title)
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.StatusCode))
            {
                if (IsColumnRequiredInWorkflow("Title"))
                {
                    RuleFor(x => x.Title)
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        /// <summary>
        /// Phone-style fields, WorkPhone here and HomePhone, CellPhone, OtherPhone, Pager and Fax
        /// below, share a 25 character limit; only length and presence are checked, not format.
        /// </summary>
        private void CheckWorkPhone(Common.Domain.Contact newEntity, Common.Domain.Contact oldEntity)
        {
            if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.WorkPhone))
            {
                RuleFor(x => x.WorkPhone)
                    .Length(0, WorkPhoneLength)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                if (IsColumnRequiredInWorkflow("WorkPhone") || IsColumnRequiredInProject("WorkPhone"))
                {
                    RuleFor(x => x.WorkPhone)
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.StatusCode))
            {
                if (IsColumnRequiredInWorkflow("WorkPhone"))
                {
                    RuleFor(x => x.WorkPhone)
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        /// <summary>
        /// Same as CheckWorkPhone with the column name "HomePhone".
        /// </summary>
        private void CheckHomePhone(Common.Domain.Contact newEntity, Common.Domain.Contact oldEntity)
        {
            if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.HomePhone))
            {
                RuleFor(x => x.HomePhone)
                    .Length(0, HomePhoneLength)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                if (IsColumnRequiredInWorkflow("HomePhone") || IsColumnRequiredInProject("HomePhone"))
                {
                    RuleFor(x => x.HomePhone)
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.StatusCode))
            {
                if (IsColumnRequiredInWorkflow("HomePhone"))
                {
                    RuleFor(x => x.HomePhone)
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        /// <summary>
        /// Same as CheckWorkPhone with the column name "CellPhone".
        /// </summary>
        private void CheckCellPhone(Common.Domain.Contact newEntity, Common.Domain.Contact oldEntity)
        {
            if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.CellPhone))
            {
                RuleFor(x => x.CellPhone)
                    .Length(0, CellPhoneLength)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                if (IsColumnRequiredInWorkflow("CellPhone") || IsColumnRequiredInProject("CellPhone"))
                {
                    RuleFor(x => x.CellPhone)
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.StatusCode))
            {
                if (IsColumnRequiredInWorkflow("CellPhone"))
                {
                    RuleFor(x => x.CellPhone)
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        /// <summary>
        /// Same as CheckWorkPhone with the column name "OtherPhone".
        /// </summary>
        private void CheckOtherPhone(Common.Domain.Contact newEntity, Common.Domain.Contact oldEntity)
        {
            if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.OtherPhone))
            {
                RuleFor(x => x.OtherPhone)
                    .Length(0, OtherPhoneLength)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                if (IsColumnRequiredInWorkflow("OtherPhone") || IsColumnRequiredInProject("OtherPhone"))
                {
                    RuleFor(x => x.OtherPhone)
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.StatusCode))
            {
                if (IsColumnRequiredInWorkflow("OtherPhone"))
                {
                    RuleFor(x => x.OtherPhone)
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        /// <summary>
        /// Same as CheckWorkPhone with the column name "Pager".
        /// </summary>
        private void CheckPager(Common.Domain.Contact newEntity, Common.Domain.Contact oldEntity)
        {
            if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.Pager))
            {
                RuleFor(x => x.Pager)
                    .Length(0, PagerLength)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                if (IsColumnRequiredInWorkflow("Pager") || IsColumnRequiredInProject("Pager"))
                {
                    RuleFor(x => x.Pager)
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.StatusCode))
            {
                if (IsColumnRequiredInWorkflow("Pager"))
                {
                    RuleFor(x => x.Pager)
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        /// <summary>
        /// Same as CheckWorkPhone with the column name "Fax".
        /// </summary>
        private void CheckFax(Common.Domain.Contact newEntity, Common.Domain.Contact oldEntity)
        {
            if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.Fax))
            {
                RuleFor(x => x.Fax)
                    .Length(0, FaxLength)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                if (IsColumnRequiredInWorkflow("Fax") || IsColumnRequiredInProject("Fax"))
                {
                    RuleFor(x => x.Fax)
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.StatusCode))
            {
                if (IsColumnRequiredInWorkflow("Fax"))
                {
                    RuleFor(x => x.Fax)
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        /// <summary>
        /// Same pattern with a 255 character limit and the column name "Website".
        /// </summary>
        private void CheckWebsite(Common.Domain.Contact newEntity, Common.Domain.Contact oldEntity)
        {
            if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.Website))
            {
                RuleFor(x => x.Website)
                    .Length(0, WebsiteLength)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                if (IsColumnRequiredInWorkflow("Website") || IsColumnRequiredInProject("Website"))
                {
                    RuleFor(x => x.Website)
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.StatusCode))
            {
                if (IsColumnRequiredInWorkflow("Website"))
                {
                    RuleFor(x => x.Website)
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        /// <summary>
        /// The status is looked up under the column name "Status", not StatusCode. There is no
        /// status-only branch, because when the status needs checking this first branch already
        /// runs; a workflow that requires Status is the one for the new status.
        /// </summary>
        private void CheckStatusCode(Common.Domain.Contact newEntity, Common.Domain.Contact oldEntity)
        {
            if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.StatusCode))
            {
                RuleFor(x => x.StatusCode)
                    .Length(0, StatusCodeLength)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                if (IsColumnRequiredInWorkflow("Status") || IsColumnRequiredInProject("Status"))
                {
                    RuleFor(x => x.StatusCode)
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        /// <summary>
        /// Same pattern with a 100 character limit and the column name "ContactType".
        /// </summary>
        private void CheckContactType(Common.Domain.Contact newEntity, Common.Domain.Contact oldEntity)
        {
            if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.ContactType))
            {
                RuleFor(x => x.ContactType)
                    .Length(0, ContactTypeLength)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                if (IsColumnRequiredInWorkflow("ContactType") || IsColumnRequiredInProject("ContactType"))
                {
                    RuleFor(x => x.ContactType)
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.StatusCode))
            {
                if (IsColumnRequiredInWorkflow("ContactType"))
                {
                    RuleFor(x => x.ContactType)
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        /// <summary>
        /// Same pattern with a 1000 character limit and the column name "Description".
        /// </summary>
        private void CheckDescription(Common.Domain.Contact newEntity, Common.Domain.Contact oldEntity)
        {
            if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.Description))
            {
                RuleFor(x => x.Description)
                    .Length(0, DescriptionLength)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                if (IsColumnRequiredInWorkflow("Description") || IsColumnRequiredInProject("Description"))
                {
                    RuleFor(x => x.Description)
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.StatusCode))
            {
                if (IsColumnRequiredInWorkflow("Description"))
                {
                    RuleFor(x => x.Description)
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        /// <summary>
        /// Dates get no range rule, only a required rule: a value equal to DateTime.MinValue fails,
        /// so an unset default date counts as missing.
        /// </summary>
        private void CheckDate1stContact(Common.Domain.Contact newEntity, Common.Domain.Contact oldEntity)
        {
            if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.Date1stContact))
            {
                if (IsColumnRequiredInWorkflow("Date1stContact") || IsColumnRequiredInProject("Date1stContact"))
                {
                    RuleFor(x => x.Date1stContact)
                        .GreaterThan(DateTime.MinValue)
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.StatusCode))
            {
                if (IsColumnRequiredInWorkflow("Date1stContact"))
                {
                    RuleFor(x => x.Date1stContact)
                        .GreaterThan(DateTime.MinValue)
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        /// <summary>
        /// Same required-only rule as Date1stContact, under the column name "DateCallBack".
        /// </summary>
        private void CheckDateCallBack(Common.Domain.Contact newEntity, Common.Domain.Contact oldEntity)
        {
            if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.DateCallBack))
            {
                if (IsColumnRequiredInWorkflow("DateCallBack") || IsColumnRequiredInProject("DateCallBack"))
                {
                    RuleFor(x => x.DateCallBack)
                        .GreaterThan(DateTime.MinValue)
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.StatusCode))
            {
                if (IsColumnRequiredInWorkflow("DateCallBack"))
                {
                    RuleFor(x => x.DateCallBack)
                        .GreaterThan(DateTime.MinValue)
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        /// <summary>
        /// An id of 0 means no assignee. The base rule accepts 0 or any id found in Persons, so id
        /// 42 passes only if user 42 belongs to DeptId. When "AssignedToName" is required,
        /// GreaterThan(0) rejects the 0 the base rule allows.
        /// </summary>
        private void CheckAssigneeUserId(Common.Domain.Contact newEntity, Common.Domain.Contact oldEntity)
        {
            if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.AssigneeUserId))
            {
                // Negative ids fail the first check; the short-circuit on id == 0 means Persons is
                // read only for non-zero ids.
                RuleFor(x => x.AssigneeUserId)
                    .GreaterThanOrEqualTo(0)
                    .WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.")
                    .Must(id => id == 0 || Persons.Contains(id))
                    .WithMessage(
                        "'{PropertyName}' must correspond to some user from a department, please try again.");

                if (IsColumnRequiredInWorkflow("AssignedToName") || IsColumnRequiredInProject("AssignedToName"))
                {
                    RuleFor(x => x.AssigneeUserId)
                        .GreaterThan(0)
                        .WithMessage(
                            "'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.StatusCode))
            {
                if (IsColumnRequiredInWorkflow("AssignedToName"))
                {
                    RuleFor(x => x.AssigneeUserId)
                        .GreaterThan(0)
                        .WithMessage(
                            "'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        /// <summary>
        /// Same rules as the assignee, with the column name "OwnerName"; the owner id must also be
        /// 0 or a member of the request's department.
        /// </summary>
        private void CheckOwnerUserId(Common.Domain.Contact newEntity, Common.Domain.Contact oldEntity)
        {
            if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.OwnerUserId))
            {
                RuleFor(x => x.OwnerUserId)
                    .GreaterThanOrEqualTo(0)
                    .WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.")
                    .Must(id => id == 0 || Persons.Contains(id))
                    .WithMessage(
                        "'{PropertyName}' must correspond to some user from a department, please try again.");

                if (IsColumnRequiredInWorkflow("OwnerName") || IsColumnRequiredInProject("OwnerName"))
                {
                    RuleFor(x => x.OwnerUserId)
                        .GreaterThan(0)
                        .WithMessage(
                            "'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.StatusCode))
            {
                if (IsColumnRequiredInWorkflow("OwnerName"))
                {
                    RuleFor(x => x.OwnerUserId)
                        .GreaterThan(0)
                        .WithMessage(
                            "'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        /// <summary>
        /// Same pattern with a 1000 character limit and the column name "PrimaryAddress".
        /// </summary>
        private void CheckPrimaryAddress(Common.Domain.Contact newEntity, Common.Domain.Contact oldEntity)
        {
            if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.PrimaryAddress))
            {
                RuleFor(x => x.PrimaryAddress)
                    .Length(0, PrimaryAddressLength)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                if (IsColumnRequiredInWorkflow("PrimaryAddress") || IsColumnRequiredInProject("PrimaryAddress"))
                {
                    RuleFor(x => x.PrimaryAddress)
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.StatusCode))
            {
                if (IsColumnRequiredInWorkflow("PrimaryAddress"))
                {
                    RuleFor(x => x.PrimaryAddress)
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        /// <summary>
        /// The base rule accepts 0 as unset and rejects negatives; when required, the id must be
        /// strictly positive. There is no membership check for folders.
        /// </summary>
        private void CheckFolderId(Common.Domain.Contact newEntity, Common.Domain.Contact oldEntity)
        {
            if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.FolderId))
            {
                RuleFor(x => x.FolderId)
                    .GreaterThanOrEqualTo(0)
                    .WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");

                if (IsColumnRequiredInWorkflow("FolderId") || IsColumnRequiredInProject("FolderId"))
                {
                    RuleFor(x => x.FolderId)
                        .GreaterThan(0)
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.StatusCode))
            {
                if (IsColumnRequiredInWorkflow("FolderId"))
                {
                    RuleFor(x => x.FolderId)
                        .GreaterThan(0)
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        /// <summary>
        /// Same rules as FolderId under the column name "ImportId": 0 passes unless the column is
        /// required.
        /// </summary>
        private void CheckImportId(Common.Domain.Contact newEntity, Common.Domain.Contact oldEntity)
        {
            if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.ImportId))
            {
                RuleFor(x => x.ImportId)
                    .GreaterThanOrEqualTo(0)
                    .WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");

                if (IsColumnRequiredInWorkflow("ImportId") || IsColumnRequiredInProject("ImportId"))
                {
                    RuleFor(x => x.ImportId)
                        .GreaterThan(0)
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.StatusCode))
            {
                if (IsColumnRequiredInWorkflow("ImportId"))
                {
                    RuleFor(x => x.ImportId)
                        .GreaterThan(0)
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        /// <summary>
        /// Same pattern with a 100 character limit and the column name "OutlookId".
        /// </summary>
        private void CheckOutlookId(Common.Domain.Contact newEntity, Common.Domain.Contact oldEntity)
        {
            if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.OutlookId))
            {
                RuleFor(x => x.OutlookId)
                    .Length(0, OutlookIdLength)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                if (IsColumnRequiredInWorkflow("OutlookId") || IsColumnRequiredInProject("OutlookId"))
                {
                    RuleFor(x => x.OutlookId)
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (newEntity.CheckIfValidationNeeded(oldEntity, x => x.StatusCode))
            {
                if (IsColumnRequiredInWorkflow("OutlookId"))
                {
                    RuleFor(x => x.OutlookId)
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        /// <summary>
        /// Overload for batch callers: the newEntities list is not read, so each entity is
        /// validated on its own through the two-argument Check, with the same column loading and
        /// the same exceptions.
        /// </summary>
        public void Check(Common.Domain.Contact newEntity, Common.Domain.Contact oldEntity, List<Common.Domain.Contact> newEntities)
        {
            Check(newEntity, oldEntity);
        }

        #endregion Public Methods
    }
}
