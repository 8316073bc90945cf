/*
 * Validates a TestSet's new state against its previous state by building a fresh set of
 * FluentValidation rules on each call and then running them. Check loads the project's required
 * fields and the workflow's required and locked columns for the entity's new status. Each Check*
 * helper then calls ValidationHelper.CheckIfValidationNeeded with the new state, the old state and
 * one property to decide whether to register rules for that property. A locked workflow column
 * aborts with an exception as soon as a helper reaches it. Required and range rules are collected
 * and reported together in one exception after Validate. Department user ids are fetched lazily
 * and cached, so only the assignee and owner rules pay for that lookup.
 */
using ServiceStack.FluentValidation;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZALNETIA.Core.Manager.Validation.Rules.TestSet
{
    using ColumnWorkflow = ZALNETIA.Common.Domain.ColumnWorkflow;
    /// <summary>
    /// Defines validation rules for TestSet
    /// </summary>
    public partial class CheckFieldsForTestSet : AbstractValidator<Common.Domain.TestSet>, IValidationRule<Common.Domain.TestSet>
    {
        /// <summary>
        /// Maximum string lengths passed to FluentValidation's Length(0, N). For example, a
        /// 256-character Title exceeds TitleLength and fails with the "must be no longer than"
        /// message, which reports both limits.
        /// </summary>
        public const int TitleLength = 255;
        public const int StatusCodeLength = 100;
        public const int PriorityCodeLength = 100;
        public const int ExecutionTypeLength = 100;
        public const int TestSetParamsLength = 1048576;

        /// <summary>
        /// These three fields are reassigned at the start of every Check call and read by the
        /// IsColumn* helpers. The helpers are only meaningful after Check has loaded them for the
        /// current project and the new entity's status.
        /// </summary>
        private IEnumerable<Metadata> _projectRequiredColumns;
        private IEnumerable<ColumnWorkflow> _workflowRequiredColumns;
        private IEnumerable<ColumnWorkflow> _workflowLockedColumns;
        private readonly IMetadataManager _metadataManager;
        private readonly IColumnWorkflowManager _columnWorkflowManager;
        private readonly IPersonDeptRepository _personDeptsRepository;
        /// <summary>
        /// Supplies the project id, department id and bulk action that the rules read on each call.
        /// </summary>
        private readonly ILorbevelRequestContext _context;
        /// <summary>
        /// Supplies DoNotCheckWorkflow. That setting switches off both workflow lookups but leaves
        /// project-required fields in force.
        /// </summary>
        private readonly IGlobalSettingsProvider _globalSettingsProvider;

        // Доступ к ним вынесен в свойство, чтобы исключить накладные расходы
        // в случаах, когда два этих правила вообще не задействуются
        private List<int> _persons;
        /// <summary>
        /// Department user ids are loaded on first read and then kept for the life of this
        /// validator instance. Later reads return the same list even if the context's department
        /// differs by then.
        /// </summary>
        private List<int> Persons
        {
            get
            {
                if (_persons == null)
                {
                    // The department is taken from the request context at first access, not at
                    // construction time.
                    var departmentId = _context.DeptId;
                    // ToList materialises the ids once, so each Contains call during validation
                    // scans this list rather than enumerating the repository result again.
                    _persons = _personDeptsRepository.GetUsersByDeptId(departmentId)
                                                     .Select(p => p.Id)
                                                     .ToList();
                }

                return _persons;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="context"></param>
        /// <param name="metadataManager"></param>
        /// <param name="personDeptsRepository"></param>
        public CheckFieldsForTestSet(IMetadataManager metadataManager, 
                                     IColumnWorkflowManager columnWorkflowManager, 
                                     ILorbevelRequestContext context, 
                                     IPersonDeptRepository personDeptsRepository, 
                                     IGlobalSettingsProvider globalSettingsProvider)
        {
            // Only stores the dependencies and does no lookups here. Project and workflow data are
            // loaded per Check call, and persons on first use.
            _metadataManager = metadataManager;
            _columnWorkflowManager = columnWorkflowManager;
            _context = context;
            _personDeptsRepository = personDeptsRepository;
            _globalSettingsProvider = globalSettingsProvider;
        }

        /// <summary>
        /// Check set of validation rules
        /// </summary>
        /// <param name="newEntity"></param>
        /// <param name="oldEntity"></param>
        public void Check(Common.Domain.TestSet newEntity, Common.Domain.TestSet oldEntity)
        {
            // A null new state gives nothing to validate, so the method returns without error and
            // without loading any data.
            if (newEntity == null)
                return;
            // Only non-bulk work and bulk updates are validated. Any other bulk action skips every
            // rule and every lock check.
            if (_context.BulkAction != BulkAction.None && _context.BulkAction != BulkAction.Update)
                return;

            // ToArray runs the project field query once. The deferred Where below iterates this
            // array, not the manager.
            var projectRequiredColumns = _metadataManager.GetProjectFields(EntityCode.TestSets, _context.ProjId).ToArray();
            // Locked project columns are excluded, so a column that is both locked and required
            // does not count as project-required.
            _projectRequiredColumns = projectRequiredColumns.Where(f => !f.IsColLocked && f.IsRequired);
            // Workflow rows are matched on the new entity's StatusCode. The required and locked
            // columns are therefore those of the status being set, not the old one.
            _workflowRequiredColumns = _columnWorkflowManager.GetCollection(c => c.ProjectId == _context.ProjId
                                                                                 && c.EntityCode == EntityCode.TestSets.ToString()
                                                                                 && c.Status == newEntity.StatusCode
                                                                                 && c.Type == WorkflowColumnType.Required);
            // Same filter as above, but it selects locked columns. A match makes the gated helpers
            // throw instead of adding a rule.
            _workflowLockedColumns = _columnWorkflowManager.GetCollection(c => c.ProjectId == _context.ProjId
                                                                                 && c.EntityCode == EntityCode.TestSets.ToString()
                                                                                 && c.Status == newEntity.StatusCode
                                                                                 && c.Type == WorkflowColumnType.Locked);

            // Runs before any rule is registered. The rules the helpers add depend on this call's
            // two entities and on the workflow data just loaded, so the rule set is rebuilt on
            // every call.
            ClearAllRules();

            // Order matters for lock failures, because helpers throw as they are reached. If
            // PriorityCode and Description are both locked and both need validation, the
            // PriorityCode message is raised and the later helpers never run.
            CheckTitle(newEntity, oldEntity);
            CheckStatusCode(newEntity, oldEntity);
            CheckPriorityCode(newEntity, oldEntity);
            CheckExecutionType(newEntity, oldEntity);
            CheckDescription(newEntity, oldEntity);
            CheckAssigneeUserId(newEntity, oldEntity);
            CheckOwnerUserId(newEntity, oldEntity);
            CheckFolderId(newEntity, oldEntity);
            CheckEstStart(newEntity, oldEntity);
            CheckEstFinish(newEntity, oldEntity);
            CheckEstHrs(newEntity, oldEntity);
            CheckActHrs(newEntity, oldEntity);
            CheckActStart(newEntity, oldEntity);
            CheckActFinish(newEntity, oldEntity);
            CheckEstHrsRemaining(newEntity, oldEntity);
            CheckPctComplete(newEntity, oldEntity);
            CheckDefaultHostId(newEntity, oldEntity);
            CheckTestSetParams(newEntity, oldEntity);

            // Runs every registered rule, and FluentValidation collects all failures. The messages
            // are joined into a single exception; for example, two failures "A" and "B" give "A;
            // B".
            var resultFmt = Validate(newEntity);
            if (!resultFmt.IsValid)
                throw new Exception(string.Join("; ", resultFmt.Errors.Select(x => x.ErrorMessage)));
        }

        /// <summary>
        /// Is column required in workflow.
        /// </summary>
        /// <returns><c>true</c>, if column required in workflow was ised, <c>false</c> otherwise.</returns>
        /// <param name="columnName">Column name.</param>
        private bool IsColumnRequiredInWorkflow(string columnName)
        {
            // With DoNotCheckWorkflow set, no column counts as workflow-required, whatever rows
            // were loaded.
            if (_globalSettingsProvider.DoNotCheckWorkflow) return false;
            return _workflowRequiredColumns.Any(c => c.ColName == columnName);
        }

        /// <summary>
        /// Is column required in project.
        /// </summary>
        /// <returns><c>true</c>, if column required in project, <c>false</c> otherwise.</returns>
        /// <param name="columnName">Column name.</param>
        private bool IsColumnRequiredInProject(string columnName)
        {
            // Matches on Metadata.Name, whereas the workflow helpers match on
            // ColumnWorkflow.ColName. Callers pass the same string to both.
            return _projectRequiredColumns.Any(c => c.Name == columnName);
        }

        /// <summary>
        /// Is column locked in workflow.
        /// </summary>
        /// <returns><c>true</c>, if column locked in workflow, <c>false</c> otherwise.</returns>
        /// <param name="columnName">Column name.</param>
        private bool IsColumnLockedInWorkflow(string columnName)
        {
            // Lock checks are switched off by the same global setting as the workflow-required
            // checks.
            if (_globalSettingsProvider.DoNotCheckWorkflow) return false;
            return _workflowLockedColumns.Any(c => c.ColName == columnName);
        }

        /// <summary>
        /// Check Title column from TstSet
        /// </summary>
        /// <param name="newEntity"></param>
        /// <param name="oldEntity"></param>
        private void CheckTitle(Common.Domain.TestSet newEntity, Common.Domain.TestSet oldEntity)
        {
            // When validated, Title is always required, regardless of project or workflow
            // settings. It has no lock check.
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Title))
            {
                // Whitespace-only titles fail the Must rule. Titles longer than TitleLength fail
                // the Length rule, so both messages can appear for separate inputs.
                RuleFor(x => x.Title)
                    .Must(s => !string.IsNullOrWhiteSpace(s)).WithMessage("'{PropertyName}' is required but was missing, please try again.")
                    .Length(0, TitleLength).WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }

        /// <summary>
        /// Check StatusCode column from TstSet
        /// </summary>
        /// <param name="newEntity"></param>
        /// <param name="oldEntity"></param>
        private void CheckStatusCode(Common.Domain.TestSet newEntity, Common.Domain.TestSet oldEntity)
        {
            // When validated, StatusCode is always required. Its gate also decides the fallback
            // branch in the helpers for PriorityCode, Description, owner, assignee, folder and
            // host.
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode))
            {
                RuleFor(x => x.StatusCode)
                    .Must(s => !string.IsNullOrWhiteSpace(s)).WithMessage("'{PropertyName}' is required but was missing, please try again.")
                    .Length(0, StatusCodeLength).WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }

        /// <summary>
        /// Check PriorityCode column from TstSet
        /// </summary>
        /// <param name="newEntity"></param>
        /// <param name="oldEntity"></param>
        private void CheckPriorityCode(Common.Domain.TestSet newEntity, Common.Domain.TestSet oldEntity)
        {
            // In this branch the checks run in order: the lock check first, then the length rule,
            // then required-ness from either the workflow or the project.
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.PriorityCode))
            {
                // A locked column throws immediately rather than adding a rule. This aborts Check
                // before Validate runs, so no other failures are reported with it.
                if (IsColumnLockedInWorkflow("PriorityCode"))
                {
                    throw new Exception($"The {"PriorityCode"} field is locked.");
                }

                // The Length rule is added without condition in this branch. Emptiness is rejected
                // only by the extra rule below.
                RuleFor(x => x.PriorityCode)
                    .Length(0, PriorityCodeLength).WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                // A second RuleFor on the same property adds an independent rule. Both the length
                // message and the required message can therefore be reported for one value.
                if (IsColumnRequiredInWorkflow("PriorityCode") || IsColumnRequiredInProject("PriorityCode"))
                {
                    RuleFor(x => x.PriorityCode).Must(s => !string.IsNullOrWhiteSpace(s)).WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode))
            {
                // Reached when PriorityCode was not gated but StatusCode was. Only
                // workflow-required is enforced here, because the workflow rows were chosen by the
                // new status. Project-required and lock checks are not applied in this branch.
                if (IsColumnRequiredInWorkflow("PriorityCode"))
                {
                    RuleFor(x => x.PriorityCode).Must(s => !string.IsNullOrWhiteSpace(s)).WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        /// <summary>
        /// Check ExecutionType column from TstSet
        /// </summary>
        /// <param name="newEntity"></param>
        /// <param name="oldEntity"></param>
        private void CheckExecutionType(Common.Domain.TestSet newEntity, Common.Domain.TestSet oldEntity)
        {
            // ExecutionType has only a length limit. It is never required or locked here, and no
            // Must rule rejects an empty value.
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.ExecutionType))
            {
                RuleFor(x => x.ExecutionType)
                    .Length(0, ExecutionTypeLength).WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }

        /// <summary>
        /// Check Description column from TstSet
        /// </summary>
        /// <param name="newEntity"></param>
        /// <param name="oldEntity"></param>
        private void CheckDescription(Common.Domain.TestSet newEntity, Common.Domain.TestSet oldEntity)
        {
            // Follows the PriorityCode pattern but has no length rule, so a Description of any
            // length passes here.
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Description))
            {
                if (IsColumnLockedInWorkflow("Description"))
                {
                    throw new Exception($"The {"Description"} field is locked.");
                }

                if (IsColumnRequiredInWorkflow("Description") || IsColumnRequiredInProject("Description"))
                {
                    RuleFor(x => x.Description).Must(s => !string.IsNullOrWhiteSpace(s)).WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode))
            {
                // Fallback for a call where only StatusCode is gated: an empty Description fails
                // only if the new status's workflow requires it.
                if (IsColumnRequiredInWorkflow("Description"))
                {
                    RuleFor(x => x.Description).Must(s => !string.IsNullOrWhiteSpace(s)).WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        /// <summary>
        /// Check AssigneeUserId column from TstSet
        /// </summary>
        /// <param name="newEntity"></param>
        /// <param name="oldEntity"></param>
        private void CheckAssigneeUserId(Common.Domain.TestSet newEntity, Common.Domain.TestSet oldEntity)
        {
            // Lock and required lookups use the column name AssignedToName, while the lock
            // exception text names the property AssigneeUserId.
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.AssigneeUserId))
            {
                if (IsColumnLockedInWorkflow("AssignedToName"))
                {
                    throw new Exception($"The {"AssigneeUserId"} field is locked.");
                }

                // An id of 0 passes both rules, because id == 0 short-circuits before Persons is
                // read. Any other id must belong to the context department; for example, 42 fails
                // if the department's users are 7 and 9.
                RuleFor(x => x.AssigneeUserId)
                    .GreaterThanOrEqualTo(0).WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.")
                    .Must(id => id == 0 || Persons.Contains(id)).WithMessage("'{PropertyName}' must correspond to some user from a department, please try again.");

                // Making the column required turns 0 into a failure. With AssigneeUserId 0, both
                // rules above pass, but GreaterThan(0) fails with the required message.
                if (IsColumnRequiredInWorkflow("AssignedToName") || IsColumnRequiredInProject("AssignedToName"))
                {
                    RuleFor(x => x.AssigneeUserId).GreaterThan(0).WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode))
            {
                // The fallback for a StatusCode-gated call checks only required-ness, not
                // department membership or the lower bound.
                if (IsColumnRequiredInWorkflow("AssignedToName"))
                {
                    RuleFor(x => x.AssigneeUserId).GreaterThan(0).WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        /// <summary>
        /// Check OwnerUserId column from TstSet
        /// </summary>
        /// <param name="newEntity"></param>
        /// <param name="oldEntity"></param>
        private void CheckOwnerUserId(Common.Domain.TestSet newEntity, Common.Domain.TestSet oldEntity)
        {
            // Same rules as the assignee, but keyed to the OwnerName column, with OwnerUserId as
            // the property checked.
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.OwnerUserId))
            {
                if (IsColumnLockedInWorkflow("OwnerName"))
                {
                    throw new Exception($"The {"OwnerUserId"} field is locked.");
                }

                // Persons is read inside Must, so the department lookup happens while Validate
                // runs, and only if a non-zero id reaches this rule.
                RuleFor(x => x.OwnerUserId)
                    .GreaterThanOrEqualTo(0).WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.")
                    .Must(id => id == 0 || Persons.Contains(id)).WithMessage("'{PropertyName}' must correspond to some user from a department, please try again.");

                if (IsColumnRequiredInWorkflow("OwnerName") || IsColumnRequiredInProject("OwnerName"))
                {
                    RuleFor(x => x.OwnerUserId).GreaterThan(0).WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode))
            {
                if (IsColumnRequiredInWorkflow("OwnerName"))
                {
                    RuleFor(x => x.OwnerUserId).GreaterThan(0).WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        /// <summary>
        /// Check FolderId column from TstSet
        /// </summary>
        /// <param name="newEntity"></param>
        /// <param name="oldEntity"></param>
        private void CheckFolderId(Common.Domain.TestSet newEntity, Common.Domain.TestSet oldEntity)
        {
            // The required and not-required cases exclude each other here. When required, the id
            // must be positive; otherwise 0 is allowed and only negative ids fail. For example,
            // FolderId 0 passes unless FolderId is required.
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.FolderId))
            {
                if (IsColumnLockedInWorkflow("FolderId"))
                {
                    throw new Exception($"The {"FolderId"} field is locked.");
                }

                if (IsColumnRequiredInWorkflow("FolderId") || IsColumnRequiredInProject("FolderId"))
                {
                    RuleFor(x => x.FolderId).GreaterThan(0).WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
                else
                {
                    RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0).WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode))
            {
                // The fallback for a StatusCode-gated call demands a positive FolderId only when
                // the new status's workflow requires it.
                if (IsColumnRequiredInWorkflow("FolderId"))
                {
                    RuleFor(x => x.FolderId).GreaterThan(0).WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        /// <summary>
        /// Check EstStart column from TstSet
        /// </summary>
        /// <param name="newEntity"></param>
        /// <param name="oldEntity"></param>
        private void CheckEstStart(Common.Domain.TestSet newEntity, Common.Domain.TestSet oldEntity)
        {
            // Date fields get a lower bound of DateTime.MinValue. They have no required or lock
            // check and no ordering check against the matching finish date.
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.EstStart))
            {
                RuleFor(x => x.EstStart)
                    .GreaterThanOrEqualTo(DateTime.MinValue).WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
            }
        }

        /// <summary>
        /// Check EstFinish column from TstSet
        /// </summary>
        /// <param name="newEntity"></param>
        /// <param name="oldEntity"></param>
        private void CheckEstFinish(Common.Domain.TestSet newEntity, Common.Domain.TestSet oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.EstFinish))
            {
                RuleFor(x => x.EstFinish)
                    .GreaterThanOrEqualTo(DateTime.MinValue).WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
            }
        }

        /// <summary>
        /// Check EstHrs column from TstSet
        /// </summary>
        /// <param name="newEntity"></param>
        /// <param name="oldEntity"></param>
        private void CheckEstHrs(Common.Domain.TestSet newEntity, Common.Domain.TestSet oldEntity)
        {
            // Hour fields must not be negative: 0 passes and -0.5 fails with the comparison
            // message.
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.EstHrs))
            {
                RuleFor(x => x.EstHrs)
                    .GreaterThanOrEqualTo(decimal.Zero).WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
            }
        }

        /// <summary>
        /// Check ActHrs column from TstSet
        /// </summary>
        /// <param name="newEntity"></param>
        /// <param name="oldEntity"></param>
        private void CheckActHrs(Common.Domain.TestSet newEntity, Common.Domain.TestSet oldEntity)
        {
            // Same non-negative bound as EstHrs, applied only when ActHrs is gated.
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.ActHrs))
            {
                RuleFor(x => x.ActHrs)
                    .GreaterThanOrEqualTo(decimal.Zero).WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
            }
        }

        /// <summary>
        /// Check ActStart column from TstSet
        /// </summary>
        /// <param name="newEntity"></param>
        /// <param name="oldEntity"></param>
        private void CheckActStart(Common.Domain.TestSet newEntity, Common.Domain.TestSet oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.ActStart))
            {
                RuleFor(x => x.ActStart)
                    .GreaterThanOrEqualTo(DateTime.MinValue).WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
            }
        }

        /// <summary>
        /// Check ActFinish column from TstSet
        /// </summary>
        /// <param name="newEntity"></param>
        /// <param name="oldEntity"></param>
        private void CheckActFinish(Common.Domain.TestSet newEntity, Common.Domain.TestSet oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.ActFinish))
            {
                RuleFor(x => x.ActFinish)
                    .GreaterThanOrEqualTo(DateTime.MinValue).WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
            }
        }

        /// <summary>
        /// Check EstHrsRemaining column from TstSet
        /// </summary>
        /// <param name="newEntity"></param>
        /// <param name="oldEntity"></param>
        private void CheckEstHrsRemaining(Common.Domain.TestSet newEntity, Common.Domain.TestSet oldEntity)
        {
            // Same non-negative bound, so remaining hours of 0 are accepted.
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.EstHrsRemaining))
            {
                RuleFor(x => x.EstHrsRemaining)
                    .GreaterThanOrEqualTo(decimal.Zero).WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
            }
        }

        /// <summary>
        /// Check PctComplete column from TstSet
        /// </summary>
        /// <param name="newEntity"></param>
        /// <param name="oldEntity"></param>
        private void CheckPctComplete(Common.Domain.TestSet newEntity, Common.Domain.TestSet oldEntity)
        {
            // Both ends are inclusive: 0 and 100 pass, while 101 and -1 fail with the fixed "%
            // Complete" message.
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.PctComplete))
            {
                RuleFor(x => x.PctComplete)
                    .InclusiveBetween(0, 100).WithMessage("The value specified in the % Complete field must be an integer between 0 and 100");
            }
        }

        /// <summary>
        /// Check DefaultHostId column from TstSet
        /// </summary>
        /// <param name="newEntity"></param>
        /// <param name="oldEntity"></param>
        /// 
        private void CheckDefaultHostId(Common.Domain.TestSet newEntity, Common.Domain.TestSet oldEntity)
        {
            // Gated on the HostId property, while lock and required lookups use the
            // DefaultHostName column name.
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.HostId))
            {
                if (IsColumnLockedInWorkflow("DefaultHostName"))
                {
                    throw new Exception($"The {"DefaultHostName"} field is locked.");
                }

                // As in CheckFolderId, a required host must have a positive id; otherwise HostId 0
                // is accepted and only negative ids fail.
                if (IsColumnRequiredInWorkflow("DefaultHostName") || IsColumnRequiredInProject("DefaultHostName"))
                {
                    RuleFor(x => x.HostId)
                      .GreaterThan(0).WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
                else
                {
                    RuleFor(x => x.HostId)
                      .GreaterThanOrEqualTo(0).WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode))
            {
                // In the fallback branch only the workflow decides required-ness; the project's
                // required setting is not consulted.
                if (IsColumnRequiredInWorkflow("DefaultHostName"))
                {
                    RuleFor(x => x.HostId)
                      .GreaterThan(0).WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
        }

        /// <summary>
        /// Реализация IValidationRule пор сохранению имеет три параметра, так как используется 
        /// для сохранения сразу нескольких сущностей. Для операции обновления множества сущностей
        /// необходим новый экземпляр и поэтому дополнительный параметр не используется.
        /// </summary>
        /// <param name="newEntity">Новое состояние сущности</param>
        /// <param name="oldEntity">Прежнее состояние сущности</param>
        /// <param name="newEntities">Не используется</param>
        public void Check(Common.Domain.TestSet newEntity, Common.Domain.TestSet oldEntity, List<Common.Domain.TestSet> newEntities)
        {
            // Delegates to the two-argument Check. It shares that method's early returns for a
            // null entity or a bulk action other than update, and throws the same exceptions.
            Check(newEntity, oldEntity);
        }
    }
}
