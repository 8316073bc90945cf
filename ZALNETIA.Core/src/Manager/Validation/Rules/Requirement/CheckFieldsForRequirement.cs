/*
 * Validates a Requirement before it is saved by comparing the new entity with the old one and
 * building a FluentValidation rule set for just the fields that need checking. Check first loads
 * project column metadata (display widths and project-required columns) and the workflow columns
 * marked required or locked for the new entity's status. It stores these in fields that the
 * IsColumn helpers read. Each CheckX method then either throws at once when a field it must check
 * is locked by the workflow, or adds RuleFor rules for length, range and presence. Validate then
 * runs the rules that were added, and all failure messages are joined into one exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;
using ServiceStack.FluentValidation;

namespace ZALNETIA.Core.Manager.Validation.Rules.Requirement
{
    using ColumnWorkflow = ZALNETIA.Common.Domain.ColumnWorkflow;
    /// <summary>
    /// Serves both as the FluentValidation validator and as the rule entry point. Rules are added
    /// on every Check call, not in the constructor, because which rules apply depends on the old
    /// and new entity, the project settings and the target status.
    /// </summary>
    public class CheckFieldsForRequirement: AbstractValidator<Common.Domain.Requirement>, IValidationRule<Common.Domain.Requirement>
    {
        /// <summary>
        /// These injected services are used on each call: the department repository feeds Persons,
        /// the context supplies project, department and bulk-action mode, and the two managers
        /// supply column metadata and workflow rules.
        /// </summary>
        private readonly IPersonDeptRepository _personDeptsRepository;
        private readonly ILorbevelRequestContext _context;
        private readonly IMetadataManager _metadataManager;
        private readonly IColumnWorkflowManager _columnWorkflowManager;
        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        /// <summary>
        /// Check sets these three collections from the project and the new entity's status. The
        /// IsColumn helpers read them, so calling a helper before Check has set them would find
        /// them null.
        /// </summary>
        private IEnumerable<Metadata> _projectRequiredColumns;
        private IEnumerable<ColumnWorkflow> _workflowRequiredColumns;
        private IEnumerable<ColumnWorkflow> _workflowLockedColumns;

        /// <summary>
        /// Holds the user ids of the context's department. It is filled on the first read of
        /// Persons and then kept for the life of this instance.
        /// </summary>
        private List<int> _persons;

        /// <summary>
        /// These are fixed upper bounds: TextLength caps StatusCode and TitleLength caps Title.
        /// Keywords, Grouping and SubGrouping take their limits from column metadata instead.
        /// </summary>
        private const int TextLength = 100;
        private const int TitleLength = 1000;

        public CheckFieldsForRequirement(IPersonDeptRepository personDeptsRepository, IMetadataManager metadataManager,
            IColumnWorkflowManager columnWorkflowManager, ILorbevelRequestContext context, IGlobalSettingsProvider globalSettingsProvider)
        {
            _personDeptsRepository = personDeptsRepository;
            _metadataManager = metadataManager;
            _columnWorkflowManager = columnWorkflowManager;
            _context = context;
            _globalSettingsProvider = globalSettingsProvider;
        }

        /// <summary>
        /// Loads the department's user ids the first time a rule reads this property. The Must
        /// lambdas that read it run inside Validate and short-circuit on id 0, so the repository is
        /// queried only when an assignee or owner id other than 0 is validated.
        /// </summary>
        private List<int> Persons
        {
            get
            {
                if (_persons == null)
                {
                    // The department id is read only on first access, so a later change of DeptId
                    // in the context is not seen by this instance.
                    int deptId = _context.DeptId;
                    _persons = _personDeptsRepository.GetUsersByDeptId(deptId).Select(p => p.Id).ToList();
                    return _persons;
                }

                return _persons;
            }
        }

        /// <summary>
        /// Reports whether the workflow for the new status marks the column required. The global
        /// DoNotCheckWorkflow setting turns off every workflow requirement, and only project-level
        /// requirements remain in force.
        /// </summary>
        private bool IsColumnRequiredInWorkflow(string columnName)
        {
            if (_globalSettingsProvider.DoNotCheckWorkflow)
            {
                return false;
            }

            return _workflowRequiredColumns.Any(c => c.ColName == columnName);
        }

        /// <summary>
        /// A column counts here only if its metadata has IsRequired set and IsColLocked false, as
        /// filtered in Check. The DoNotCheckWorkflow setting does not switch this off.
        /// </summary>
        private bool IsColumnRequiredInProject(string columnName)
        {
            return _projectRequiredColumns.Any(c => c.Name == columnName);
        }

        /// <summary>
        /// This uses the same switch as the workflow requirement. With DoNotCheckWorkflow set, no
        /// column is ever treated as locked, so no CheckX method throws a lock exception.
        /// </summary>
        private bool IsColumnLockedInWorkflow(string columnName)
        {
            if (_globalSettingsProvider.DoNotCheckWorkflow)
            {
                return false;
            }

            return _workflowLockedColumns.Any(c => c.ColName == columnName);
        }

        /// <summary>
        /// Returns without checking anything when there is no new entity or when a bulk action
        /// other than Delete is running. Otherwise it loads the lookup data, rebuilds the rule set
        /// and validates. A lock violation ends the call at the first locked field in the fixed
        /// order below, before Validate runs; all other failures are gathered and reported
        /// together.
        /// </summary>
        public void Check(Common.Domain.Requirement newEntity, Common.Domain.Requirement oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            // Only the None and Delete bulk modes go on past this point; every other bulk action
            // skips field validation entirely.
            if (_context.BulkAction != BulkAction.None && _context.BulkAction != BulkAction.Delete)
            {
                return;
            }

            // Only these four text columns take their maximum length from project metadata.
            var metadataFieldNames = new[]
            {
                FunctionalSpecTableFields.Keywords,
                FunctionalSpecTableFields.Grouping,
                FunctionalSpecTableFields.SubGrouping,
                FunctionalSpecTableFields.Comments
            };

            // Only rows with UserId 0 are read, so a metadata row stored for a particular user
            // does not change these limits.
            var requirementMetadatas = _metadataManager.GetCollection(mtd => mtd.EntityCode == "FunctionalSpecs"
                                                                             && mtd.ProjectId == _context.ProjId
                                                                             && mtd.UserId == 0
                                                                             && metadataFieldNames.Contains(mtd.Name)).ToList();

            // A missing row gives width 0, which the CheckX methods treat as "use the default".
            // Example: with no Keywords row the width is 0 and Keywords is capped at 200; with a
            // row whose ColWidth is 80 it is capped at 80.
            int keywordsMetadataWidth = requirementMetadatas.FirstOrDefault(mtd => mtd.Name == FunctionalSpecTableFields.Keywords)?.ColWidth ?? 0;
            int groupingMetadataWidth = requirementMetadatas.FirstOrDefault(mtd => mtd.Name == FunctionalSpecTableFields.Grouping)?.ColWidth ?? 0;
            int subGroupingMetadataWidth = requirementMetadatas.FirstOrDefault(mtd => mtd.Name == FunctionalSpecTableFields.SubGrouping)?.ColWidth ?? 0;
            int commentsMetadataWidth = requirementMetadatas.FirstOrDefault(mtd => mtd.Name == FunctionalSpecTableFields.Comments)?.ColWidth ?? 0;

            // ToArray runs the metadata query once. The deferred Where on the next line then walks
            // only this array each time it is enumerated.
            var metadatas = _metadataManager.GetProjectFields(EntityCode.FunctionalSpecs, _context.ProjId).ToArray();
            // Because IsColLocked must be false, a locked metadata column is never required by
            // project settings alone.
            _projectRequiredColumns = metadatas.Where(f => f.IsColLocked == false && f.IsRequired);
            // Both workflow queries match the new entity's StatusCode. A status change therefore
            // brings in the required and locked columns of the target status, not those of the old
            // one.
            _workflowRequiredColumns = _columnWorkflowManager.GetCollection(c => c.ProjectId == _context.ProjId
                                                                                 && c.EntityCode == EntityCode.FunctionalSpecs.ToString()
                                                                                 && c.Status == newEntity.StatusCode
                                                                                 && c.Type == WorkflowColumnType.Required);
            _workflowLockedColumns = _columnWorkflowManager.GetCollection(c => c.ProjectId == _context.ProjId
                                                                               && c.EntityCode == EntityCode.FunctionalSpecs.ToString()
                                                                               && c.Status == newEntity.StatusCode
                                                                               && c.Type == WorkflowColumnType.Locked);

            // Each Check call adds its rules with RuleFor, so the rule set is cleared before they
            // are added. This way Validate below sees only the rules chosen for this pair of
            // entities.
            ClearAllRules();

            #region Checking fields

            // The order of these calls matters only for lock errors. Each CheckX throws as soon as
            // it finds a locked field, so a locked Keywords edit stops the run before any later
            // field is examined and before any validation message is produced.
            CheckTitle(newEntity, oldEntity);

            CheckDescription(newEntity, oldEntity);

            CheckStatusCode(newEntity, oldEntity);

            CheckKeywords(newEntity, oldEntity, keywordsMetadataWidth);
            
            CheckGrouping(newEntity, oldEntity, groupingMetadataWidth);
            
            CheckSubGrouping(newEntity, oldEntity, subGroupingMetadataWidth);
            
            CheckComments(newEntity, oldEntity, commentsMetadataWidth);
            
            CheckEstHrs(newEntity, oldEntity);

	        CheckActHrs(newEntity, oldEntity);

	        CheckEstHrsRemaining(newEntity, oldEntity);

	        CheckPctComplete(newEntity, oldEntity);

	        CheckAssigneeUserId(newEntity, oldEntity);

	        CheckOwnerUserId(newEntity, oldEntity);

	        CheckFolderId(newEntity, oldEntity);

	        CheckActFinish(newEntity, oldEntity);

	        CheckActStart(newEntity, oldEntity);

	        CheckEstFinish(newEntity, oldEntity);

	        CheckEstStart(newEntity, oldEntity);

            #endregion

            // Validate evaluates every rule added above, including the Persons lookups inside the
            // Must lambdas.
            var result = Validate(newEntity);

            if (!result.IsValid)
            {
                // All failure messages are joined with "; ". Example: a 1,200-character Title
                // together with a blank Description that is required gives one exception that
                // carries both messages.
                throw new Exception(string.Join("; ", result.Errors.Select(x => x.ErrorMessage)));
            }
        }

        /// <summary>
        /// Title is always required and capped at TitleLength (1000). It has no lock or metadata
        /// lookup, so workflow and project settings cannot loosen it. FluentValidation fills in the
        /// placeholders, so 1,200 entered characters produce "must be no longer than 1000
        /// characters. 1200 characters were entered".
        /// </summary>
        private void CheckTitle(Common.Domain.Requirement newEntity, Common.Domain.Requirement oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Title))
            {
                RuleFor(x => x.Title).Must(s => !string.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.")
                    .Length(0, TitleLength)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }

        /// <summary>
        /// Most CheckX methods follow this pattern. When the helper says the field itself needs
        /// validation, a workflow lock throws and a requirement from the workflow or the project
        /// adds a presence rule. When only StatusCode needs validation, just the new status's
        /// workflow requirement applies, because the project requirement does not depend on status.
        /// </summary>
        private void CheckDescription(Common.Domain.Requirement newEntity, Common.Domain.Requirement oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Description))
            {
                if (IsColumnLockedInWorkflow(FunctionalSpecTableFields.Description))
                {
                    throw new Exception(string.Format("The {0} field is locked.", FunctionalSpecTableFields.Description));
                }

                var isRequired = IsColumnRequiredInWorkflow(FunctionalSpecTableFields.Description)
                                 || IsColumnRequiredInProject(FunctionalSpecTableFields.Description);

                if (isRequired)
                {
                    RuleFor(x => x.Description).Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode))
            {
                // This path does not check the lock, so a locked field that is not itself being
                // validated does not block a status change.
                var isRequired = IsColumnRequiredInWorkflow(FunctionalSpecTableFields.Description);

                if (isRequired)
                {
                    RuleFor(x => x.Description).Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        /// <summary>
        /// Status is always required and limited to TextLength (100) characters. Its new value also
        /// chose the workflow columns loaded in Check.
        /// </summary>
        private void CheckStatusCode(Common.Domain.Requirement newEntity, Common.Domain.Requirement oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode))
            {
                RuleFor(x => x.StatusCode).Must(s => !string.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.")
                    .Length(0, TextLength)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }

        /// <summary>
        /// The length rule is added whenever Keywords needs validation, even when the field is
        /// optional. The presence rule is added only when the field is required.
        /// </summary>
        private void CheckKeywords(Common.Domain.Requirement newEntity, Common.Domain.Requirement oldEntity, int keywordsMetadataWidth)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Keywords))
            {
                if (IsColumnLockedInWorkflow(FunctionalSpecTableFields.Keywords))
                {
                    throw new Exception(string.Format("The {0} field is locked.", FunctionalSpecTableFields.Keywords));
                }

                // A width of zero or below falls back to 200, so a stored ColWidth of -1 also
                // means a 200-character limit.
                RuleFor(x => x.Keywords).Length(0, keywordsMetadataWidth > 0 ? keywordsMetadataWidth : 200)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                var isRequired = IsColumnRequiredInWorkflow(FunctionalSpecTableFields.Keywords)
                                 || IsColumnRequiredInProject(FunctionalSpecTableFields.Keywords);

                if (isRequired)
                {
                    RuleFor(x => x.Keywords).Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode))
            {
                var isRequired = IsColumnRequiredInWorkflow(FunctionalSpecTableFields.Keywords);

                if (isRequired)
                {
                    RuleFor(x => x.Keywords).Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        /// <summary>
        /// Follows the same flow as Keywords, but the default cap is 50 characters when there is no
        /// positive metadata width.
        /// </summary>
        private void CheckGrouping(Common.Domain.Requirement newEntity, Common.Domain.Requirement oldEntity, int groupingMetadataWidth)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Grouping))
            {
                if (IsColumnLockedInWorkflow(FunctionalSpecTableFields.Grouping))
                {
                    throw new Exception(string.Format("The {0} field is locked.", FunctionalSpecTableFields.Grouping));
                }

                RuleFor(x => x.Grouping).Length(0, groupingMetadataWidth > 0 ? groupingMetadataWidth : 50)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                var isRequired = IsColumnRequiredInWorkflow(FunctionalSpecTableFields.Grouping)
                                 || IsColumnRequiredInProject(FunctionalSpecTableFields.Grouping);

                if (isRequired)
                {
                    RuleFor(x => x.Grouping).Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode))
            {
                var isRequired = IsColumnRequiredInWorkflow(FunctionalSpecTableFields.Grouping);

                if (isRequired)
                {
                    RuleFor(x => x.Grouping).Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        /// <summary>
        /// Matches Grouping except for the column it reads, including the 50-character default.
        /// </summary>
        private void CheckSubGrouping(Common.Domain.Requirement newEntity, Common.Domain.Requirement oldEntity, int subGroupingMetadataWidth)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.SubGrouping))
            {
                if (IsColumnLockedInWorkflow(FunctionalSpecTableFields.SubGrouping))
                {
                    throw new Exception(string.Format("The {0} field is locked.", FunctionalSpecTableFields.SubGrouping));
                }

                RuleFor(x => x.SubGrouping).Length(0, subGroupingMetadataWidth > 0 ? subGroupingMetadataWidth : 50)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                var isRequired = IsColumnRequiredInWorkflow(FunctionalSpecTableFields.SubGrouping)
                                 || IsColumnRequiredInProject(FunctionalSpecTableFields.SubGrouping);

                if (isRequired)
                {
                    RuleFor(x => x.SubGrouping).Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode))
            {
                var isRequired = IsColumnRequiredInWorkflow(FunctionalSpecTableFields.SubGrouping);

                if (isRequired)
                {
                    RuleFor(x => x.SubGrouping).Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        private void CheckComments(Common.Domain.Requirement newEntity, Common.Domain.Requirement oldEntity, int commentsMetadataWidth)
        {
            // Comments gets only a required check, with no length rule. Any edit to Comments is
            // checked against the lock, and the lock is also checked when the field is required
            // under one of these conditions.
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Comments)
                && IsColumnLockedInWorkflow(FunctionalSpecTableFields.Comments))
            {
                throw new Exception(string.Format("The {0} field is locked.", FunctionalSpecTableFields.Comments));
            }

            if ((ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Comments)
                && (IsColumnRequiredInWorkflow(FunctionalSpecTableFields.Comments)
                    || IsColumnRequiredInProject(FunctionalSpecTableFields.Comments)))
                || (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) && IsColumnRequiredInWorkflow(FunctionalSpecTableFields.Comments)))
            {
                // Only the status-driven path can reach this throw, because an edited locked
                // Comments field has already thrown above. Example: Comments is not being
                // validated, and the status changes to one whose workflow marks Comments both
                // required and locked; the save then fails with the lock message.
                if (IsColumnLockedInWorkflow(FunctionalSpecTableFields.Comments))
                {
                    throw new Exception(string.Format("The {0} field is locked.", FunctionalSpecTableFields.Comments));
                }

                // Null, empty and whitespace-only text all fail this rule.
                RuleFor(x => x.Comments).Must(s => !string.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
            }
            
        }

        /// <summary>
        /// Hour fields accept values from 0 to int.MaxValue, and when the field is required, 0
        /// counts as missing. Example: a required EstHrs of 0 passes the range rule but fails
        /// GreaterThan(0) with the "required" message. A value of -2 fails both rules and reports
        /// two messages.
        /// </summary>
        private void CheckEstHrs(Common.Domain.Requirement newEntity, Common.Domain.Requirement oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.EstHrs))
            {
                if (IsColumnLockedInWorkflow(FunctionalSpecTableFields.EstHrs))
                {
                    throw new Exception(string.Format("The {0} field is locked.", FunctionalSpecTableFields.EstHrs));
                }

                // The upper bound's {ComparisonValue} shows as 2147483647, so the message reads
                // "must be up to 2147483647hrs".
                RuleFor(x => x.EstHrs).GreaterThanOrEqualTo(0)
                    .WithMessage("'{PropertyName}' must be non-negative, please try again.")
                    .LessThanOrEqualTo(int.MaxValue)
                    .WithMessage("'{PropertyName}' must be up to {ComparisonValue}hrs, please try again.");

                if (IsColumnRequiredInWorkflow(FunctionalSpecTableFields.EstHrs)
                    || IsColumnRequiredInProject(FunctionalSpecTableFields.EstHrs))
                {
                    RuleFor(x => x.EstHrs).GreaterThan(0)
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode))
            {
                var isRequired = IsColumnRequiredInWorkflow(FunctionalSpecTableFields.EstHrs);

                if (isRequired)
                {
                    RuleFor(x => x.EstHrs).GreaterThan(0)
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        /// <summary>
        /// Applies the same range and presence rules as EstHrs to ActHrs, with the same meaning for
        /// 0 when the field is required.
        /// </summary>
        private void CheckActHrs(Common.Domain.Requirement newEntity, Common.Domain.Requirement oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.ActHrs))
            {
                if (IsColumnLockedInWorkflow(FunctionalSpecTableFields.ActHrs))
                {
                    throw new Exception(string.Format("The {0} field is locked.", FunctionalSpecTableFields.ActHrs));
                }

                RuleFor(x => x.ActHrs).GreaterThanOrEqualTo(0)
                    .WithMessage("'{PropertyName}' must be non-negative, please try again.")
                    .LessThanOrEqualTo(int.MaxValue)
                    .WithMessage("'{PropertyName}' must be up to {ComparisonValue}hrs, please try again.");

                if (IsColumnRequiredInWorkflow(FunctionalSpecTableFields.ActHrs)
                    || IsColumnRequiredInProject(FunctionalSpecTableFields.ActHrs))
                {
                    RuleFor(x => x.ActHrs).GreaterThan(0)
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode))
            {
                var isRequired = IsColumnRequiredInWorkflow(FunctionalSpecTableFields.ActHrs);

                if (isRequired)
                {
                    RuleFor(x => x.ActHrs).GreaterThan(0)
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        /// <summary>
        /// Applies the same range and presence rules as EstHrs to EstHrsRemaining.
        /// </summary>
        private void CheckEstHrsRemaining(Common.Domain.Requirement newEntity, Common.Domain.Requirement oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.EstHrsRemaining))
            {
                if (IsColumnLockedInWorkflow(FunctionalSpecTableFields.EstHrsRemaining))
                {
                    throw new Exception(string.Format("The {0} field is locked.", FunctionalSpecTableFields.EstHrsRemaining));
                }

                RuleFor(x => x.EstHrsRemaining).GreaterThanOrEqualTo(0)
                    .WithMessage("'{PropertyName}' must be non-negative, please try again.")
                    .LessThanOrEqualTo(int.MaxValue)
                    .WithMessage("'{PropertyName}' must be up to {ComparisonValue}hrs, please try again.");

                if (IsColumnRequiredInWorkflow(FunctionalSpecTableFields.EstHrsRemaining)
                    || IsColumnRequiredInProject(FunctionalSpecTableFields.EstHrsRemaining))
                {
                    RuleFor(x => x.EstHrsRemaining).GreaterThan(0)
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode))
            {
                var isRequired = IsColumnRequiredInWorkflow(FunctionalSpecTableFields.EstHrsRemaining);

                if (isRequired)
                {
                    RuleFor(x => x.EstHrsRemaining).GreaterThan(0)
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        /// <summary>
        /// Percent complete is only range-checked, from 0 to 100 inclusive, and only when it needs
        /// validation. It has no requirement rule and no status-driven path, so a status change
        /// never checks it. Example: 101 fails and 100 passes.
        /// </summary>
        private void CheckPctComplete(Common.Domain.Requirement newEntity, Common.Domain.Requirement oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.PctComplete))
            {
                if (IsColumnLockedInWorkflow(FunctionalSpecTableFields.PctComplete))
                {
                    throw new Exception(string.Format("The {0} field is locked.", FunctionalSpecTableFields.PctComplete));
                }

                RuleFor(x => x.PctComplete).InclusiveBetween(0, 100)
                    .WithMessage("The value specified in the % Complete field must be an integer between 0 and 100");
            }
        }

        /// <summary>
        /// The lock and the requirement are looked up under the AssignedToName column, while the
        /// lock message names AssigneeUserId. Id 0 passes the department rule without reading
        /// Persons and fails only when the column is required. Any other id must be among the
        /// department's user ids; for example, an id of 57 that is not in that list fails with the
        /// department message.
        /// </summary>
        private void CheckAssigneeUserId(Common.Domain.Requirement newEntity, Common.Domain.Requirement oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.AssigneeUserId))
            {
                if (IsColumnLockedInWorkflow(FunctionalSpecTableFields.AssignedToName))
                {
                    throw new Exception(string.Format("The {0} field is locked.", FunctionalSpecTableFields.AssigneeUserId));
                }

                // With the default cascade, a negative id breaks the first rule and is also
                // checked against Persons, so it can report two messages.
                RuleFor(x => x.AssigneeUserId).GreaterThanOrEqualTo(0)
                    .WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.")
                    .Must(id => id == 0 || Persons.Contains(id))
                    .WithMessage("'{PropertyName}' must correspond to some user from a department, please try again.");

                if (IsColumnRequiredInWorkflow(FunctionalSpecTableFields.AssignedToName)
                    || IsColumnRequiredInProject(FunctionalSpecTableFields.AssignedToName))
                {
                    RuleFor(x => x.AssigneeUserId).GreaterThan(0)
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode))
            {
                var isRequired = IsColumnRequiredInWorkflow(FunctionalSpecTableFields.AssignedToName);

                if (isRequired)
                {
                    RuleFor(x => x.AssigneeUserId).GreaterThan(0)
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        /// <summary>
        /// Works like the assignee check but uses the OwnerName column for lock and requirement
        /// lookups. The owner must also belong to the context's department unless the id is 0.
        /// </summary>
        private void CheckOwnerUserId(Common.Domain.Requirement newEntity, Common.Domain.Requirement oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.OwnerUserId))
            {
                if (IsColumnLockedInWorkflow(FunctionalSpecTableFields.OwnerName))
                {
                    throw new Exception(string.Format("The {0} field is locked.", FunctionalSpecTableFields.OwnerUserId));
                }

                RuleFor(x => x.OwnerUserId).GreaterThanOrEqualTo(0)
                    .WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.")
                    .Must(id => id == 0 || Persons.Contains(id))
                    .WithMessage("'{PropertyName}' must correspond to some user from a department, please try again.");

                if (IsColumnRequiredInWorkflow(FunctionalSpecTableFields.OwnerName)
                    || IsColumnRequiredInProject(FunctionalSpecTableFields.OwnerName))
                {
                    RuleFor(x => x.OwnerUserId).GreaterThan(0)
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode))
            {
                var isRequired = IsColumnRequiredInWorkflow(FunctionalSpecTableFields.OwnerName);

                if (isRequired)
                {
                    RuleFor(x => x.OwnerUserId).GreaterThan(0)
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        /// <summary>
        /// The folder id must not be negative, and when the field is required, 0 counts as missing.
        /// </summary>
        private void CheckFolderId(Common.Domain.Requirement newEntity, Common.Domain.Requirement oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.FolderId))
            {
                if (IsColumnLockedInWorkflow(FunctionalSpecTableFields.FolderId))
                {
                    throw new Exception(string.Format("The {0} field is locked.", FunctionalSpecTableFields.FolderId));
                }

                RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0)
                    .WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");

                if (IsColumnRequiredInWorkflow(FunctionalSpecTableFields.FolderId)
                    || IsColumnRequiredInProject(FunctionalSpecTableFields.FolderId))
                {
                    RuleFor(x => x.FolderId).GreaterThan(0)
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode))
            {
                var isRequired = IsColumnRequiredInWorkflow(FunctionalSpecTableFields.FolderId);

                if (isRequired)
                {
                    RuleFor(x => x.FolderId).GreaterThan(0)
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        /// <summary>
        /// Date fields have no range rule; only the presence check applies, and a value equal to
        /// DateTime.MinValue counts as missing.
        /// </summary>
        private void CheckActFinish(Common.Domain.Requirement newEntity, Common.Domain.Requirement oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.ActFinish))
            {
                if (IsColumnLockedInWorkflow(FunctionalSpecTableFields.ActFinish))
                {
                    throw new Exception(string.Format("The {0} field is locked.", FunctionalSpecTableFields.ActFinish));
                }

                if (IsColumnRequiredInWorkflow(FunctionalSpecTableFields.ActFinish)
                    || IsColumnRequiredInProject(FunctionalSpecTableFields.ActFinish))
                {
                    RuleFor(x => x.ActFinish).GreaterThan(DateTime.MinValue)
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode))
            {
                var isRequired = IsColumnRequiredInWorkflow(FunctionalSpecTableFields.ActFinish);

                if (isRequired)
                {
                    RuleFor(x => x.ActFinish).GreaterThan(DateTime.MinValue)
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        /// <summary>
        /// Applies the same presence-only rule as ActFinish, keyed on the ActStart column.
        /// </summary>
        private void CheckActStart(Common.Domain.Requirement newEntity, Common.Domain.Requirement oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.ActStart))
            {
                if (IsColumnLockedInWorkflow(FunctionalSpecTableFields.ActStart))
                {
                    throw new Exception(string.Format("The {0} field is locked.", FunctionalSpecTableFields.ActStart));
                }

                if (IsColumnRequiredInWorkflow(FunctionalSpecTableFields.ActStart)
                    || IsColumnRequiredInProject(FunctionalSpecTableFields.ActStart))
                {
                    RuleFor(x => x.ActStart).GreaterThan(DateTime.MinValue)
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode))
            {
                var isRequired = IsColumnRequiredInWorkflow(FunctionalSpecTableFields.ActStart);

                if (isRequired)
                {
                    RuleFor(x => x.ActStart).GreaterThan(DateTime.MinValue)
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        /// <summary>
        /// Applies the same presence-only rule as ActFinish, keyed on the EstFinish column.
        /// </summary>
        private void CheckEstFinish(Common.Domain.Requirement newEntity, Common.Domain.Requirement oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.EstFinish))
            {
                if (IsColumnLockedInWorkflow(FunctionalSpecTableFields.EstFinish))
                {
                    throw new Exception(string.Format("The {0} field is locked.", FunctionalSpecTableFields.EstFinish));
                }

                if (IsColumnRequiredInWorkflow(FunctionalSpecTableFields.EstFinish)
                    || IsColumnRequiredInProject(FunctionalSpecTableFields.EstFinish))
                {
                    RuleFor(x => x.EstFinish).GreaterThan(DateTime.MinValue)
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode))
            {
                var isRequired = IsColumnRequiredInWorkflow(FunctionalSpecTableFields.EstFinish);

                if (isRequired)
                {
                    RuleFor(x => x.EstFinish).GreaterThan(DateTime.MinValue)
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        /// <summary>
        /// Applies the same presence-only rule as ActFinish, keyed on the EstStart column.
        /// </summary>
        private void CheckEstStart(Common.Domain.Requirement newEntity, Common.Domain.Requirement oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.EstStart))
            {
                if (IsColumnLockedInWorkflow(FunctionalSpecTableFields.EstStart))
                {
                    throw new Exception(string.Format("The {0} field is locked.", FunctionalSpecTableFields.EstStart));
                }

                if (IsColumnRequiredInWorkflow(FunctionalSpecTableFields.EstStart)
                    || IsColumnRequiredInProject(FunctionalSpecTableFields.EstStart))
                {
                    RuleFor(x => x.EstStart).GreaterThan(DateTime.MinValue)
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode))
            {
                var isRequired = IsColumnRequiredInWorkflow(FunctionalSpecTableFields.EstStart);

                if (isRequired)
                {
                    RuleFor(x => x.EstStart).GreaterThan(DateTime.MinValue)
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }


        /// <summary>
        /// This batch overload does not look at the other entities in the batch, so each
        /// Requirement is validated only against its own old version.
        /// </summary>
        public void Check(Common.Domain.Requirement newEntity, Common.Domain.Requirement oldEntity, List<Common.Domain.Requirement> newEntities)
        {
            Check(newEntity, oldEntity);
        }
    }
}
