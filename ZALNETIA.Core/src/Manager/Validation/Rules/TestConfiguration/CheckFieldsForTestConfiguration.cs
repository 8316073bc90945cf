/*
 * Validates the editable fields of a test configuration during an update or convert bulk action,
 * building FluentValidation rules anew for each entity. Check first reads the project's required,
 * unlocked field metadata into a field that the Check* helpers share. Each helper then adds rules
 * only for fields that need validation, and tightens them when the project marks the matching
 * column as required. Validate runs every added rule on the new entity, and all failures are
 * joined into a single exception. Owner ids are checked against the users of the request's
 * department, read through the Persons property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ServiceStack.FluentValidation;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.TestConfiguration
{
    /// <summary>
    /// Check the various attributes of an test configuration are present and valid.
    /// </summary>
    public class CheckFieldsForTestConfiguration : AbstractValidator<ZALNETIA.Common.Domain.TestConfiguration>, IValidationRule<ZALNETIA.Common.Domain.TestConfiguration>
    {
        /// <summary>
        /// Upper bound on the length of the operating system, browser and resolution, applied only
        /// when the configuration is CBT.
        /// </summary>
        private const int TextLength = 100;
        /// <summary>
        /// Upper bound on the title length, applied only when the project requires the
        /// TestConfigName column.
        /// </summary>
        private const int ConfigurationNameLength = 255;

        // Repositories
        private readonly IPersonDeptRepository _personDeptsRepository;
        private readonly IMetadataManager _metadataManager;
        private readonly ILorbevelRequestContext _context;
        /// <summary>
        /// Set by Check before any helper runs; IsColumnRequiredInProject reads it, so calling a
        /// helper without Check first would hit a null source in Any.
        /// </summary>
        private IEnumerable<Metadata> _projectRequiredColumns;

        /// <summary>
        /// Gets a list of users in the current user department.
        /// </summary>
        private List<int> _persons;
        /// <summary>
        /// Ids of the users in the request's department, used by the owner rule.
        /// </summary>
        private List<int> Persons
        {
            get
            {
                if (_persons == null)
                {
                    // The repository is queried with the context's DeptId while the backing field
                    // is null.
                    int deptId = _context.DeptId;
                    return _personDeptsRepository
                        .GetUsersByDeptId(deptId)
                        .Select(p => p.Id)
                        .ToList();
                }

                return _persons;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="personDeptsRepository"></param>
        /// <param name="metadataManager"> </param>
        /// <param name="context"> </param>
        public CheckFieldsForTestConfiguration(IPersonDeptRepository personDeptsRepository, IMetadataManager metadataManager, ILorbevelRequestContext context)
        {
            _personDeptsRepository = personDeptsRepository;
            _metadataManager = metadataManager;
            _context = context;
        }

        /// <summary>
        /// Perform the validation.
        /// </summary>
        /// <param name="newEntity">new test configuration.</param>
        /// <param name="oldEntity">old test configuration.</param>
        public void Check(ZALNETIA.Common.Domain.TestConfiguration newEntity, ZALNETIA.Common.Domain.TestConfiguration oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            // Any bulk action other than Update or Convert skips every rule below.
            if (_context.BulkAction != BulkAction.Update && _context.BulkAction != BulkAction.Convert)
            {
                return;
            }

            Metadata[] metadataCol = _metadataManager.GetProjectFields(EntityCode.TestConfiguration, _context.ProjId).ToArray();

            // Only columns that are required and not locked count as required in the helpers; a
            // locked required column leaves its field with the basic checks alone.
            _projectRequiredColumns = metadataCol.Where(f => f.IsColLocked == false && f.IsRequired);

            // Must run before the helpers: RuleFor adds rules to this validator instance, which
            // keeps them between calls, and which rules get added depends on the entity and the
            // project.
            this.ClearAllRules();

            this.CheckConfigurationTitle(newEntity, oldEntity);
            this.CheckDescription(newEntity, oldEntity);
            this.CheckFolderId(newEntity, oldEntity);
            this.CheckOwnerUserId(newEntity, oldEntity);
            this.CheckCBT(newEntity, oldEntity);

            // Runs the rules added above against the new entity; the old entity only helped decide
            // which fields get rules.
            var results = Validate(newEntity);
            if (results.IsValid == false)
            {
                // Failure messages are joined with "; " into one exception, so a blank title and a
                // negative folder id both appear in the same text.
                throw new Exception(
                    string.Join("; ", results.Errors.Select(x => x.ErrorMessage)));
            }
        }

        private bool IsColumnRequiredInProject(string columnName)
        {
            // Names are compared with ==, so the column names passed in must match the metadata
            // Name exactly, including case.
            return _projectRequiredColumns.Any(c => c.Name == columnName);
        }

        /// <summary>
        /// Check fields for title.
        /// </summary>
        /// <param name="newEntity"> </param>
        /// <param name="oldEntity"> </param>
        private void CheckConfigurationTitle(ZALNETIA.Common.Domain.TestConfiguration newEntity, ZALNETIA.Common.Domain.TestConfiguration oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Title))
            {
                // Once the title needs checking it must always be non-blank; the 255-character
                // limit is added only when TestConfigName is a required column, so a 300-character
                // title passes otherwise.
                var ruleBuilder = this.RuleFor(x => x.Title)
                    .Must(s => !string.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");

                if (IsColumnRequiredInProject("TestConfigName"))
                {
                    ruleBuilder
                    .Length(0, ConfigurationNameLength)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
                }
            }
        }

        private void CheckFolderId(ZALNETIA.Common.Domain.TestConfiguration newEntity, ZALNETIA.Common.Domain.TestConfiguration oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.FolderId))
            {
                this.RuleFor(x => x.FolderId)
                    .GreaterThanOrEqualTo(0)
                    .WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
                
                // Zero passes the first rule, and this second rule rejects it with the required
                // message, so FolderId 0 is accepted only in projects that do not require a
                // folder.
                if (IsColumnRequiredInProject("FolderId"))
                {
                    this.RuleFor(x => x.FolderId)
                    .GreaterThan(0)
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        private void CheckDescription(ZALNETIA.Common.Domain.TestConfiguration newEntity, ZALNETIA.Common.Domain.TestConfiguration oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Description))
            {
                if (IsColumnRequiredInProject("Description"))
                {
                    this.RuleFor(x => x.Description)
                    .Must(s => !string.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        private void CheckOwnerUserId(ZALNETIA.Common.Domain.TestConfiguration newEntity, ZALNETIA.Common.Domain.TestConfiguration oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.OwnerUserId))
            {
                // Zero means no owner and skips the department lookup through ||; any other id
                // must be in Persons, so an id from another department fails. Persons is read when
                // Validate runs this rule, not when the rule is added.
                this.RuleFor(x => x.OwnerUserId)
                    .GreaterThanOrEqualTo(0)
                    .WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.")
                    .Must(id => id == 0 || Persons.Contains(id))
                    .WithMessage("'{PropertyName}' must correspond to some user from a department, please try again.");
                
                if (IsColumnRequiredInProject("OwnerName"))
                {
                    // When OwnerName is required, id 0 passes both rules above and fails here with
                    // the required message.
                    this.RuleFor(x => x.OwnerUserId)
                    .GreaterThan(0)
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        private void CheckCBT(ZALNETIA.Common.Domain.TestConfiguration newEntity, ZALNETIA.Common.Domain.TestConfiguration oldEntity)
        {
            // CBT fields are checked whenever IsCBT is set, whether or not they changed, unlike
            // the fields in the other helpers.
            if (newEntity.IsCBT)
            {
                // Each of the three text fields must be non-blank and no longer than TextLength
                // (100) characters.
                this.RuleFor(x => x.OperatingSystem)
                    .Must(s => !string.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.")
                    .Length(0, TextLength)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                this.RuleFor(x => x.Browser)
                    .Must(s => !string.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.")
                    .Length(0, TextLength)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                this.RuleFor(x => x.Resolution)
                    .Must(s => !string.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.")
                    .Length(0, TextLength)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }

        /// <summary>
        /// Forwards to the two-argument Check, so each entity is validated on its own.
        /// </summary>
        public void Check(ZALNETIA.Common.Domain.TestConfiguration newEntity, ZALNETIA.Common.Domain.TestConfiguration oldEntity, List<ZALNETIA.Common.Domain.TestConfiguration> newEntities)
        {
            this.Check(newEntity, oldEntity);
        }
    }
}
