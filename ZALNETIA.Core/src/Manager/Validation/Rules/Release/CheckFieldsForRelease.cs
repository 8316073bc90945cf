/*
 * Enforces field rules on a release during an edit or a status transition, then throws one
 * exception that joins every failed message. Each call to Check loads three column sets for the
 * project and the new status: project-required columns, workflow-required columns and
 * workflow-locked columns. It then clears the validator's rules and rebuilds them per field. A
 * field's rules are built only when the ValidationHelper call for that property returns true.
 * Locked-field and date-order violations throw at once while rules are still being built. All
 * other violations are gathered and reported together by the final Validate call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ServiceStack.FluentValidation;
using ServiceStack.FluentValidation.Results;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Manager.Validation.Rules.Release;

namespace ZALNETIA.Core.Manager.Validation.Rules.Release
{
	using ColumnWorkflow = ZALNETIA.Common.Domain.ColumnWorkflow;
	/// <summary>
	/// Instance state changes on every Check call: the column sets are reassigned and the rule list
	/// is cleared and rebuilt. Calls on one instance must therefore not overlap, and the column
	/// sets are only valid after Check has assigned them.
	/// </summary>
	public class CheckFieldsForRelease : AbstractValidator<ZALNETIA.Common.Domain.Release>, IValidationRule<ZALNETIA.Common.Domain.Release>
	{
        #region Fields

        private readonly IPersonDeptRepository _personDeptsRepository;
        private readonly IMetadataManager _metadataManager;
		private readonly IColumnWorkflowManager _columnWorkflowManager;
        private readonly ILorbevelRequestContext _context;
        private readonly IGlobalSettingsProvider _globalSettingsProvider;

        /// <summary>
        /// These three sets are assigned in Check before any Check* helper runs. The Is* helpers
        /// read them and would fail if called before that.
        /// </summary>
        private IEnumerable<Metadata> _projectRequiredColumns;
        private IEnumerable<ColumnWorkflow> _workflowRequiredColumns;
        private IEnumerable<ColumnWorkflow> _workflowLockedColumns;
        /// <summary>
        /// Cached ids of users in the request's department. It is filled on first use and kept for
        /// the life of the instance.
        /// </summary>
        private List<int> _persons;

        /// <summary>
        /// TextLength is the maximum length for StatusCode and ReleaseType. TitleLength is the
        /// maximum length for Title.
        /// </summary>
        private const int TextLength = 100;
        private const int TitleLength = 255;
        #region Constants
        /// <summary>
        /// Expression-bodied, so Enum.GetNames runs again on every access, including once for each
        /// ReleaseType value that is validated.
        /// </summary>
        private static string[] AllowedReleaseTypes => Enum.GetNames(typeof(ReleaseType));
        #endregion

        #endregion

        #region Ctors

        public CheckFieldsForRelease(IPersonDeptRepository personDeptsRepository, IMetadataManager metadataManager, IColumnWorkflowManager columnWorkflowManager,
            ILorbevelRequestContext context, IGlobalSettingsProvider globalSettingsProvider)
        {
            _personDeptsRepository = personDeptsRepository;
			_metadataManager = metadataManager;
			_columnWorkflowManager = columnWorkflowManager;
            _context = context;
            _globalSettingsProvider = globalSettingsProvider;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Loaded lazily using the DeptId read at first access, then never refreshed, even across
        /// later Check calls. It is read only inside the owner and assignee rules, and only for a
        /// nonzero id. So the repository is queried only when Validate reaches such a value.
        /// </summary>
        private List<int> Persons
        {
            get
            {
                if (_persons == null)
                {
                    var deptId = _context.DeptId;
                    _persons = _personDeptsRepository
                        .GetUsersByDeptId(deptId)
                        .Select(p => p.Id)
                        .ToList();

                    return _persons;
                }

                return _persons;
            }
        }

        #endregion

        /// <summary>
        /// The global DoNotCheckWorkflow setting turns off every workflow requirement.
        /// Project-level requirements in IsColumnRequiredInProject are not affected by it.
        /// </summary>
        private bool IsColumnRequiredInWorkflow(string columnName)
        {
            if (_globalSettingsProvider.DoNotCheckWorkflow)
                return false;

            return _workflowRequiredColumns.Any(c => c.ColName == columnName);
        }

        private bool IsColumnRequiredInProject(string columnName)
        {
            return _projectRequiredColumns.Any(c => c.Name == columnName);
        }

        /// <summary>
        /// The same global setting also disables all workflow locks, so no locked-field exception
        /// can be thrown while it is set.
        /// </summary>
        private bool IsColumnLockedInWorkflow(string columnName)
        {
            if (_globalSettingsProvider.DoNotCheckWorkflow)
                return false;

            return _workflowLockedColumns.Any(c => c.ColName == columnName);
        }

        /// <summary>
        /// Builds rules for the new values. oldEntity is used only to decide, through
        /// ValidationHelper, which fields need checking.
        /// </summary>
        public void Check(ZALNETIA.Common.Domain.Release newEntity, ZALNETIA.Common.Domain.Release oldEntity)
		{
            if (newEntity == null)
                return;

            // Only the Edit and TransitionTo bulk actions are validated. Any other action returns
            // without checks.
            if (_context.BulkAction != BulkAction.Edit && _context.BulkAction != BulkAction.TransitionTo)
                return;

            // Project fields that are locked are left out of the required set, so a locked project
            // column never adds a required rule.
            var requiredFields = _metadataManager.GetProjectFields(EntityCode.Releases, _context.ProjId).ToArray();
		    _projectRequiredColumns = requiredFields.Where(f => !f.IsColLocked && f.IsRequired);
			// The workflow columns are matched against newEntity.StatusCode, the status being
			// moved to. A transition is therefore judged by the target status's requirements and
			// locks.
			_workflowRequiredColumns = _columnWorkflowManager.GetCollection(c => c.ProjectId == _context.ProjId && c.EntityCode == EntityCode.Releases.ToString() && c.Status == newEntity.StatusCode && c.Type == WorkflowColumnType.Required);
            _workflowLockedColumns = _columnWorkflowManager.GetCollection(c => c.ProjectId == _context.ProjId && c.EntityCode == EntityCode.Releases.ToString() && c.Status == newEntity.StatusCode && c.Type == WorkflowColumnType.Locked);
            
            // Rules differ from call to call because they depend on which fields need checking.
            // Without this clear, rules from earlier calls would pile up and run again.
            ClearAllRules();

            // The order matters because a locked field throws at once. A lock on an earlier field
            // stops later helpers before they add rules or throw their own errors.
            CheckTitle(newEntity, oldEntity);
            CheckStatusCode(newEntity, oldEntity);
            CheckSeqNum(newEntity, oldEntity);
            CheckReleaseType(newEntity, oldEntity);
            CheckDescription(newEntity, oldEntity);
            CheckFolderId(newEntity, oldEntity);
            CheckReleaseId(newEntity, oldEntity);
            CheckParentId(newEntity, oldEntity);
            CheckOwnerUserId(newEntity, oldEntity);
            CheckAssigneeUserId(newEntity, oldEntity);
            CheckEstFinish(newEntity, oldEntity);
            CheckEstStart(newEntity, oldEntity);
            CheckEstStartAndEstFinish(newEntity, oldEntity);

            // Runs every rule added above. Their messages are joined with "; " into a single
            // exception.
            var r = Validate(newEntity);

            if (!r.IsValid)
                throw new Exception(String.Join("; ", r.Errors.Select(x => x.ErrorMessage)));
        }

        /// <summary>
        /// Title is always required when it is checked, whatever the workflow or project settings
        /// say.
        /// </summary>
        private void CheckTitle(ZALNETIA.Common.Domain.Release newEntity, ZALNETIA.Common.Domain.Release oldEntity)
        {
            if (!ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Title)) return;

            // A 300-character title fails the length rule, and a title containing "/" fails the
            // slash rule. The slash rule lets null through, leaving that case to the first rule.
            RuleFor(x => x.Title)
			    .Must(s => !String.IsNullOrWhiteSpace(s)).WithMessage("'{PropertyName}' is required but was missing, please try again.")
                .Length(0, TitleLength).WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.")
                .Must(s => s == null || !s.Contains("/")).WithMessage("'{PropertyName}' cannot include a slash ( / ).");
        }

        private void CheckStatusCode(ZALNETIA.Common.Domain.Release newEntity, ZALNETIA.Common.Domain.Release oldEntity)
        {
            if (!ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode)) return;

		    RuleFor(x => x.StatusCode)
                .Must(s => !String.IsNullOrWhiteSpace(s)).WithMessage("'{PropertyName}' is required but was missing, please try again.")
                .Length(0, TextLength).WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
        }

	    private void CheckSeqNum(ZALNETIA.Common.Domain.Release newEntity, ZALNETIA.Common.Domain.Release oldEntity)
	    {
            if (!ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.SeqNum)) return;

            // SeqNum has no lock or required handling. It only has to be zero or more when
            // checked.
            RuleFor(x => x.SeqNum).GreaterThanOrEqualTo(0).WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
	    }

        private void CheckReleaseType(ZALNETIA.Common.Domain.Release newEntity, ZALNETIA.Common.Domain.Release oldEntity)
        {
            // The fallback branch is shared by the field helpers below. When the field itself is
            // not checked but StatusCode is, a workflow requirement of the target status is still
            // enforced. This means a transition cannot skip a field that the new status requires.
            if (!ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.ReleaseType))
            {
                if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) && IsColumnRequiredInWorkflow("ReleaseType"))
                    RuleFor(x => x.ReleaseType)
                        .Must(s => !String.IsNullOrWhiteSpace(s)).WithMessage("'{PropertyName}' is required but was missing, please try again.");
                return;
            }

			if (IsColumnLockedInWorkflow("ReleaseType"))
			{
				// Thrown straight away rather than added as a rule, so it stops the whole Check
				// before Validate runs.
				throw new Exception(String.Format("The {0} field is locked.", "ReleaseType"));
			}

			RuleFor(x => x.ReleaseType)
                .Length(0, TextLength).WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
			// The match against the ReleaseType enum names ignores case, for example "major"
			// matches "Major". Null and empty pass here; emptiness is handled only by the required rule
			// below.
			RuleFor(x => x.ReleaseType)
                .Must(r => String.IsNullOrEmpty(r) || AllowedReleaseTypes.Select(t => t.ToLower()).Contains(r.ToLower())).WithMessage($"{"Invalid release type"}" + " '{0}'", x => x.ReleaseType);

            // A value can be required by the workflow of the target status or by the project's
            // field settings. Either source adds the same non-blank rule.
            if (IsColumnRequiredInWorkflow("ReleaseType") || IsColumnRequiredInProject("ReleaseType"))
                RuleFor(x => x.ReleaseType)
                    .Must(s => !String.IsNullOrWhiteSpace(s)).WithMessage("'{PropertyName}' is required but was missing, please try again.");
        }

        /// <summary>
        /// Description has only lock and required handling here, with no length or format rule.
        /// </summary>
        private void CheckDescription(ZALNETIA.Common.Domain.Release newEntity, ZALNETIA.Common.Domain.Release oldEntity)
        {
            if (!ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Description))
            {
                if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) && IsColumnRequiredInWorkflow("Description"))
                    RuleFor(x => x.Description)
                        .Must(s => !String.IsNullOrWhiteSpace(s)).WithMessage("'{PropertyName}' is required but was missing, please try again.");
                return;
            }

			if (IsColumnLockedInWorkflow("Description"))
			{
				throw new Exception(String.Format("The {0} field is locked.", "Description"));
			}

            if (IsColumnRequiredInWorkflow("Description") || IsColumnRequiredInProject("Description"))
                RuleFor(x => x.Description)
                    .Must(s => !String.IsNullOrWhiteSpace(s)).WithMessage("'{PropertyName}' is required but was missing, please try again.");
        }

        private void CheckFolderId(ZALNETIA.Common.Domain.Release newEntity, ZALNETIA.Common.Domain.Release oldEntity)
        {
            if (!ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.FolderId))
            {
                // When FolderId is required, 0 counts as missing, so the rule is "greater than 0".
                if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) && IsColumnRequiredInWorkflow("FolderId"))
                    RuleFor(x => x.FolderId).GreaterThan(0).WithMessage("'{PropertyName}' is required but was missing, please try again.");
                return;
            }

			if (IsColumnLockedInWorkflow("FolderId"))
			{
				throw new Exception(String.Format("The {0} field is locked.", "FolderId"));
			}

			// FolderId 0 passes this base rule when the column is not required. If it is required,
			// the rule below also applies and 0 fails it.
			RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0).WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");

            if (IsColumnRequiredInWorkflow("FolderId") || IsColumnRequiredInProject("FolderId"))
                RuleFor(x => x.FolderId).GreaterThan(0).WithMessage("'{PropertyName}' is required but was missing, please try again.");
        }

        private void CheckReleaseId(ZALNETIA.Common.Domain.Release newEntity, ZALNETIA.Common.Domain.Release oldEntity)
        {
            if (!ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.ReleaseId))
            {
                if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) && IsColumnRequiredInWorkflow("ReleaseId"))
                    RuleFor(x => x.ReleaseId).NotNull().GreaterThan(0).WithMessage("'{PropertyName}' is required but was missing, please try again.");
                return;
            }

			if (IsColumnLockedInWorkflow("ReleaseId"))
			{
				throw new Exception(String.Format("The {0} field is locked.", "ReleaseId"));
			}

			// The required rule below adds NotNull and "greater than 0" on top of this range rule
			// when the workflow or project requires the column.
			RuleFor(x => x.ReleaseId).GreaterThanOrEqualTo(0).WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");

            if (IsColumnRequiredInWorkflow("ReleaseId") || IsColumnRequiredInProject("ReleaseId"))
                RuleFor(x => x.ReleaseId).NotNull().GreaterThan(0).WithMessage("'{PropertyName}' is required but was missing, please try again.");
        }

        private void CheckParentId(ZALNETIA.Common.Domain.Release newEntity, ZALNETIA.Common.Domain.Release oldEntity)
        {
            if (!ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.ParentId))
            {
                if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) && IsColumnRequiredInWorkflow("ParentId"))
                    RuleFor(x => x.ParentId).NotNull().GreaterThan(0).WithMessage("'{PropertyName}' is required but was missing, please try again.");
                return;
            }

			if (IsColumnLockedInWorkflow("ParentId"))
			{
				throw new Exception(String.Format("The {0} field is locked.", "ParentId"));
			}

			// A negative ParentId fails here whether or not the column is required.
			RuleFor(x => x.ParentId).GreaterThanOrEqualTo(0).WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");

            if (IsColumnRequiredInWorkflow("ParentId") || IsColumnRequiredInProject("ParentId"))
                RuleFor(x => x.ParentId).NotNull().GreaterThan(0).WithMessage("'{PropertyName}' is required but was missing, please try again.");
        }

        private void CheckOwnerUserId(ZALNETIA.Common.Domain.Release newEntity, ZALNETIA.Common.Domain.Release oldEntity)
        {
            if (!ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.OwnerUserId))
            {
                // Workflow and project settings refer to this field by the column name
                // "OwnerName". The lock message names OwnerUserId instead.
                if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) && IsColumnRequiredInWorkflow("OwnerName"))
                    RuleFor(x => x.OwnerUserId).GreaterThan(0).WithMessage("'{PropertyName}' is required but was missing, please try again.");
                return;
            }

			if (IsColumnLockedInWorkflow("OwnerName"))
			{
				throw new Exception(String.Format("The {0} field is locked.", "OwnerUserId"));
			}

			// An owner id of 0 passes the department check. Any other id must be in Persons; for
			// example, id 7 fails unless user 7 belongs to the request's department.
			RuleFor(x => x.OwnerUserId)
                .GreaterThanOrEqualTo(0).WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.")
                .Must(id => id == 0 || Persons.Contains(id)).WithMessage("'{PropertyName}' must correspond to some user from a department, please try again.");

            // Once required, 0 no longer passes, because this adds "greater than 0" alongside the
            // department rule.
            if (IsColumnRequiredInWorkflow("OwnerName") || IsColumnRequiredInProject("OwnerName"))
                RuleFor(x => x.OwnerUserId).GreaterThan(0).WithMessage("'{PropertyName}' is required but was missing, please try again.");
        }

        private void CheckAssigneeUserId(ZALNETIA.Common.Domain.Release newEntity, ZALNETIA.Common.Domain.Release oldEntity)
        {
            if (!ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.AssigneeUserId))
            {
                // Settings refer to this field by the column name "AssignedToName", while the lock
                // message names AssigneeUserId.
                if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) && IsColumnRequiredInWorkflow("AssignedToName"))
                    RuleFor(x => x.AssigneeUserId).GreaterThan(0).WithMessage("'{PropertyName}' is required but was missing, please try again.");
                return;
            }

			if (IsColumnLockedInWorkflow("AssignedToName"))
			{
				throw new Exception(String.Format("The {0} field is locked.", "AssigneeUserId"));
			}

			// These are the same rules as for the owner: 0 means unassigned and skips the
			// department lookup, and any positive id must belong to the department.
			RuleFor(x => x.AssigneeUserId)
                .GreaterThanOrEqualTo(0).WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.")
                .Must(id => id == 0 || Persons.Contains(id)).WithMessage("'{PropertyName}' must correspond to some user from a department, please try again.");

            if (IsColumnRequiredInWorkflow("AssignedToName") || IsColumnRequiredInProject("AssignedToName")) 
                RuleFor(x => x.AssigneeUserId).GreaterThan(0).WithMessage("'{PropertyName}' is required but was missing, please try again.");
        }

        private void CheckEstStart(ZALNETIA.Common.Domain.Release newEntity, ZALNETIA.Common.Domain.Release oldEntity)
        {
            if (!ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.EstStartDate))
            {
                // When() skips this rule entirely if IsAutoAdjustEstDates is set, so a missing
                // start date is accepted in that case.
                if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) && IsColumnRequiredInWorkflow("EstStartDate"))
                    RuleFor(x => x.EstStartDate).NotNull().When(x => !x.IsAutoAdjustEstDates).WithMessage("'{PropertyName}' is required but was missing, please try again.");
                return;
            }

			if (IsColumnLockedInWorkflow("EstStartDate"))
			{
				throw new Exception(String.Format("The {0} field is locked.", "EstStartDate"));
			}

			// The auto-adjust exemption also applies when the field itself is being checked.
			if (IsColumnRequiredInWorkflow("EstStartDate") || IsColumnRequiredInProject("EstStartDate"))
                RuleFor(x => x.EstStartDate).NotNull().When(x => !x.IsAutoAdjustEstDates).WithMessage("'{PropertyName}' is required but was missing, please try again.");
        }

        private void CheckEstFinish(ZALNETIA.Common.Domain.Release newEntity, ZALNETIA.Common.Domain.Release oldEntity)
        {
            if (!ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.EstFinishDate))
            {
                // The finish date follows the same rule as the start date, including the
                // IsAutoAdjustEstDates exemption.
                if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) && IsColumnRequiredInWorkflow("EstFinishDate"))
                    RuleFor(x => x.EstFinishDate).NotNull().When(x => !x.IsAutoAdjustEstDates).WithMessage("'{PropertyName}' is required but was missing, please try again.");
                return;
            }

			if (IsColumnLockedInWorkflow("EstFinishDate"))
			{
				throw new Exception(String.Format("The {0} field is locked.", "EstFinishDate"));
			}

			// Project or workflow requirements make the finish date mandatory unless estimates are
			// auto-adjusted.
			if (IsColumnRequiredInWorkflow("EstFinishDate") || IsColumnRequiredInProject("EstFinishDate"))
                RuleFor(x => x.EstFinishDate).NotNull().When(x => !x.IsAutoAdjustEstDates).WithMessage("'{PropertyName}' is required but was missing, please try again.");
        }

        private void CheckEstStartAndEstFinish(ZALNETIA.Common.Domain.Release newEntity, ZALNETIA.Common.Domain.Release oldEntity)
        {
            // Runs when either date is checked, comparing both new values even if only one of them
            // changed.
            if (!ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.EstStartDate) && !ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.EstFinishDate))
                return;

            var estimateFinish = newEntity.EstFinishDate;
            var estimateStart = newEntity.EstStartDate;

            // The comparison is strict: equal start and finish values pass, while a finish one day
            // before the start throws. It throws directly, so errors from rules added earlier are
            // never reported.
            if (estimateFinish < estimateStart)
                throw new Exception("Estimate Finish must be a later date than Estimate Start, please try again.");
        }

		/// <summary>
		/// The list of other new releases is not used; each release is checked on its own.
		/// </summary>
		public void Check(ZALNETIA.Common.Domain.Release newEntity, ZALNETIA.Common.Domain.Release oldEntity, List<ZALNETIA.Common.Domain.Release> newEntities)
		{
			Check(newEntity, oldEntity);
		}
	}
}
