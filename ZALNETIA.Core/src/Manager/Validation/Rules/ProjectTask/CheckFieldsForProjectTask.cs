/*
 * Validates a new or edited project task against fixed field limits and against per-project and
 * per-status column settings, and throws when any check fails. Check first loads three column
 * lists for the current project and the new task's status into fields and clears earlier rules.
 * Each Check* method then asks ValidationHelper, from the new/old pair, whether its property needs
 * checking, and if so registers FluentValidation rules for it. A workflow-locked field throws at
 * once from inside its Check* method, before any rule is evaluated. Every other failure is
 * collected by Validate and raised as one Exception. The column lists and the registered rules are
 * instance state, so the Is* helpers and the rules only make sense within a single Check call.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;
using ServiceStack.FluentValidation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZALNETIA.Core.Manager.Validation.Rules.ProjectTask
{
    using ColumnWorkflow = ZALNETIA.Common.Domain.ColumnWorkflow;
    /// <summary>
    /// Implements IValidationRule for ProjectTask by building its FluentValidation rule set inside
    /// each Check call rather than in the constructor. This is needed because which rules apply
    /// depends on the old entity, the current project and the status the task is moving to.
    /// </summary>
    public class CheckFieldsForProjectTask : AbstractValidator<Common.Domain.ProjectTask>, IValidationRule<Common.Domain.ProjectTask>
    {
        /// <summary>
        /// Maximum string lengths in characters. Rules use them as the upper bound of Length(0, n),
        /// so an empty string is within range and the number also appears in the error text.
        /// </summary>
        private const int TaskTypeCodeLength = 100;
        private const int TitleLength = 255;
        private const int RequestedByLength = 30;
        private const int PriorityCodeLength = 100;
        private const int StatusCodeLength = 100;
        private const int GroupingLength = 50;
        private const int KeywordsLength = 200;
        private const int OtherReminderEmailsLength = 1000;
        private const int TaskDurationLength = 10;
        private const int ShowTimeAsLength = 30;

        /// <summary>
        /// Dependencies are stored once here. The request context supplies the ProjId and DeptId
        /// that scope the metadata, workflow and user lookups made during Check.
        /// </summary>
        private readonly IMetadataManager _metadataManager;
        private readonly IColumnWorkflowManager _columnWorkflowManager;
        private readonly ILorbevelRequestContext _context;
        private readonly IPersonDeptRepository _personDeptsRepository;
        private readonly IGlobalSettingsProvider _globalSettingsProvider;

        /// <summary>
        /// Per-call state assigned at the start of Check: the project-level required fields, and
        /// the workflow's required and locked columns for the new task's status. They are null
        /// until Check assigns them, so the Is* helpers below are only usable while Check runs.
        /// </summary>
        private IEnumerable<Metadata> _projectRequiredColumns;
        private IEnumerable<ColumnWorkflow> _workflowRequiredColumns;
        private IEnumerable<ColumnWorkflow> _workflowLockedColumns;

        private List<int> _persons;
        /// <summary>
        /// Ids of users in the current request's department, read from the person-department
        /// repository with its two trailing filters passed as null. OwnerUserId and AssigneeUserId
        /// must be 0 or one of these ids, and the Must rules read this property only when the rule
        /// is evaluated, inside Validate.
        /// </summary>
        private List<int> Persons
        {
            get
            {
                if (_persons == null)
                {
                    var deptId = _context.DeptId;
                    var users = _personDeptsRepository.GetUsersByDeptId(deptId, null, null);
                    return users.Select(p => p.Id).ToList();
                }
                return _persons;
            }
        }

        /// <summary>
        /// Matches on ColName, which for user fields is a display column such as OwnerName rather
        /// than the property name. When the global DoNotCheckWorkflow setting is on, every workflow
        /// requirement is switched off, while project requirements stay in force.
        /// </summary>
        private bool IsColumnRequiredInWorkflow(string columnName)
            => !_globalSettingsProvider.DoNotCheckWorkflow && _workflowRequiredColumns.Any(c => c.ColName == columnName);

        /// <summary>
        /// The project requirement comes from the metadata Name. Metadata fields marked IsColLocked
        /// are dropped in Check, so a field that is both locked and required in metadata is not
        /// enforced as required here.
        /// </summary>
        private bool IsColumnRequiredInProject(string columnName)
            => _projectRequiredColumns.Any(c => c.Name == columnName);

        /// <summary>
        /// Also turned off by DoNotCheckWorkflow. A true result makes the caller throw for that
        /// field at once, with no rule added.
        /// </summary>
        private bool IsColumnLockedInWorkflow(string columnName)
            => !_globalSettingsProvider.DoNotCheckWorkflow && _workflowLockedColumns.Any(c => c.ColName == columnName);

        /// <summary>
        /// Only stores the dependencies. No data is read here, because all lookups depend on the
        /// entity passed to Check.
        /// </summary>
        public CheckFieldsForProjectTask(IMetadataManager metadataManager, IColumnWorkflowManager columnWorkflowManager, ILorbevelRequestContext context, IPersonDeptRepository personDeptsRepository, IGlobalSettingsProvider globalSettingsProvider)
        {
            _metadataManager = metadataManager;
            _columnWorkflowManager = columnWorkflowManager;
            _context = context;
            _personDeptsRepository = personDeptsRepository;
            _globalSettingsProvider = globalSettingsProvider;
        }

        /// <summary>
        /// Entry point for a single task. It must load the column lists before any Check* method
        /// runs, because the Is* helpers read them, and it must clear rules before registering new
        /// ones. It ends by validating and throwing on failure; returning normally means the task
        /// passed.
        /// </summary>
        public void Check(Common.Domain.ProjectTask newEntity, Common.Domain.ProjectTask oldEntity)
        {
            // A null new entity is accepted silently: nothing is loaded, no rules are built and no
            // exception is thrown.
            if (newEntity == null)
            {
                return;
            }

            // Materialised once so that the Where below, which is evaluated lazily, enumerates an
            // array on each Any call instead of repeating the metadata query.
            var projectFields = _metadataManager.GetProjectFields(EntityCode.ProjectTask, _context.ProjId).ToArray();
            _projectRequiredColumns = projectFields.Where(f => !f.IsColLocked && f.IsRequired);
            // Both queries filter on newEntity.StatusCode, so locks and requirements follow the
            // status the task is moving to, not the one it had. For example, moving to a status
            // whose Required rows include Description makes an empty Description fail even when
            // Description itself was not edited.
            _workflowRequiredColumns = _columnWorkflowManager.GetCollection(c => c.ProjectId == _context.ProjId && c.EntityCode == EntityCode.ProjectTask.ToString() && c.Status == newEntity.StatusCode && c.Type == WorkflowColumnType.Required);
            _workflowLockedColumns = _columnWorkflowManager.GetCollection(c => c.ProjectId == _context.ProjId && c.EntityCode == EntityCode.ProjectTask.ToString() && c.Status == newEntity.StatusCode && c.Type == WorkflowColumnType.Locked);

            // RuleFor adds to the rule set held by this validator instance. Rules registered
            // during an earlier Check call must be removed first, or they would be evaluated
            // again, against this entity, alongside the new ones.
            ClearAllRules();

            // Order matters only for locks: the first locked field that needs validation throws,
            // and the Check* methods after it never run. Rule order only affects the order of
            // messages in the final exception.
            CheckTitle(newEntity, oldEntity);
            CheckRequestedBy(newEntity, oldEntity);
            CheckOwnerUserId(newEntity, oldEntity);
            CheckAssigneeUserId(newEntity, oldEntity);
            CheckPriorityCode(newEntity, oldEntity);
            CheckStatusCode(newEntity, oldEntity);
            CheckGrouping(newEntity, oldEntity);
            CheckSubGrouping(newEntity, oldEntity);
            CheckKeywords(newEntity, oldEntity);
            CheckSortOrder(newEntity, oldEntity);
            CheckOtherReminderEmails(newEntity, oldEntity);
            CheckDescription(newEntity, oldEntity);
            CheckEstStart(newEntity, oldEntity);
            CheckEstFinish(newEntity, oldEntity);
            CheckActStart(newEntity, oldEntity);
            CheckActFinish(newEntity, oldEntity);
            CheckEstHrsRemaining(newEntity, oldEntity);
            CheckEstHrs(newEntity, oldEntity);
            CheckActHrs(newEntity, oldEntity);
            CheckOriginalId(newEntity, oldEntity);
            CheckPctComplete(newEntity, oldEntity);
            CheckTaskUnits(newEntity, oldEntity);
            CheckTaskDuration(newEntity, oldEntity);
            CheckShowTimeAs(newEntity, oldEntity);
            CheckFirstRecurTaskId(newEntity, oldEntity);
            CheckFirstMeetingTaskId(newEntity, oldEntity);
            CheckFolderId(newEntity, oldEntity);

            // Runs every rule registered above. With FluentValidation's default cascade, all
            // chained validators on a property run, so one property can add more than one error.
            var result = Validate(newEntity);
            if (!result.IsValid)
            {
                // All messages are joined into one exception text. For example, a 300-character
                // Title and a SortOrder of -1 give the Title length message, then "; ", then the
                // SortOrder message.
                throw new Exception(string.Join("; ", result.Errors.Select(x => x.ErrorMessage)));
            }
        }

        /// <summary>
        /// Title is always required when validated, regardless of project or workflow settings, and
        /// it has no lock check. Null fails the Must; FluentValidation's Length passes null, so
        /// null gives a single error. A 300-character Title gives the length message with
        /// TotalLength 300.
        /// </summary>
        private void CheckTitle(Common.Domain.ProjectTask newEntity, Common.Domain.ProjectTask oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Title))
            {
                RuleFor(x => x.Title)
                    .Must(s => !string.IsNullOrWhiteSpace(s))
                    .WithMessage($@"'{{PropertyName}}' is required but was missing, please try again.")
                    .Length(0, TitleLength)
                    .WithMessage($@"'{{PropertyName}}' must be no longer than {TitleLength} characters. {{TotalLength}} characters were entered, please try again.");
            }
        }

        /// <summary>
        /// Pattern shared by most Check* methods. When the field itself needs validation, a
        /// workflow lock throws, then length and required rules are added. Otherwise, if only
        /// StatusCode needs validation, the new status's workflow requirement is still enforced.
        /// Project-level requirements apply only in the first branch.
        /// </summary>
        private void CheckRequestedBy(Common.Domain.ProjectTask newEntity, Common.Domain.ProjectTask oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.RequestedBy))
            {
                if (IsColumnLockedInWorkflow("RequestedBy"))
                {
                    throw new Exception($@"The {"RequestedBy"} field is locked.");
                }

                RuleFor(x => x.RequestedBy)
                    .Length(0, RequestedByLength)
                    .WithMessage($@"'{{PropertyName}}' must be no longer than {RequestedByLength} characters. {{TotalLength}} characters were entered, please try again.");

                // Either source makes the field required. Whitespace-only text fails the same way
                // as null or empty.
                if (IsColumnRequiredInWorkflow("RequestedBy") || IsColumnRequiredInProject("RequestedBy"))
                {
                    RuleFor(x => x.RequestedBy)
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage($@"'{{PropertyName}}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) && IsColumnRequiredInWorkflow("RequestedBy"))
            {
                // Reached when RequestedBy is not being validated but StatusCode is. Only the
                // workflow requirement is checked here, because the project requirement does not
                // vary by status.
                RuleFor(x => x.RequestedBy)
                    .Must(s => !string.IsNullOrWhiteSpace(s))
                    .WithMessage($@"'{{PropertyName}}' is required but was missing, please try again.");
            }
        }

        /// <summary>
        /// Workflow and metadata identify this field as OwnerName, while the lock message names
        /// OwnerUserId. Renaming either string changes which column rows match.
        /// </summary>
        private void CheckOwnerUserId(Common.Domain.ProjectTask newEntity, Common.Domain.ProjectTask oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.OwnerUserId))
            {
                if (IsColumnLockedInWorkflow("OwnerName"))
                {
                    throw new Exception($@"The {"OwnerUserId"} field is locked.");
                }

                // 0 means no owner and passes. A positive id must be among Persons: with
                // department users 5 and 9, ids 0, 5 and 9 pass and 7 fails. -1 fails the first
                // validator.
                RuleFor(x => x.OwnerUserId)
                    .GreaterThanOrEqualTo(0)
                    .WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.")
                    .Must(id => id == 0 || Persons.Contains(id))
                    .WithMessage($@"'{{PropertyName}}' must correspond to some user from a department, please try again.");

                if (IsColumnRequiredInWorkflow("OwnerName") || IsColumnRequiredInProject("OwnerName"))
                {
                    // A requirement turns 0 into a failure, so together with the rule above the
                    // owner id must be positive and belong to the department.
                    RuleFor(x => x.OwnerUserId)
                        .GreaterThan(0)
                        .WithMessage($@"'{{PropertyName}}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) && IsColumnRequiredInWorkflow("OwnerName"))
            {
                // Status-change fallback: only positivity is checked here, not membership in
                // Persons, because membership rules are added only when OwnerUserId itself is
                // validated.
                RuleFor(x => x.OwnerUserId)
                    .GreaterThan(0)
                    .WithMessage($@"'{{PropertyName}}' is required but was missing, please try again.");
            }
        }

        /// <summary>
        /// Same rules as CheckOwnerUserId, but keyed on the AssignedToName column in workflow and
        /// metadata. The lock message names AssigneeUserId.
        /// </summary>
        private void CheckAssigneeUserId(Common.Domain.ProjectTask newEntity, Common.Domain.ProjectTask oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.AssigneeUserId))
            {
                if (IsColumnLockedInWorkflow("AssignedToName"))
                {
                    throw new Exception($@"The {"AssigneeUserId"} field is locked.");
                }

                // 0 means unassigned and passes; any other id must be non-negative and belong to
                // the current department's users.
                RuleFor(x => x.AssigneeUserId)
                    .GreaterThanOrEqualTo(0)
                    .WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.")
                    .Must(id => id == 0 || Persons.Contains(id))
                    .WithMessage($@"'{{PropertyName}}' must correspond to some user from a department, please try again.");

                if (IsColumnRequiredInWorkflow("AssignedToName") || IsColumnRequiredInProject("AssignedToName"))
                {
                    RuleFor(x => x.AssigneeUserId)
                        .GreaterThan(0)
                        .WithMessage($@"'{{PropertyName}}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) && IsColumnRequiredInWorkflow("AssignedToName"))
            {
                RuleFor(x => x.AssigneeUserId)
                    .GreaterThan(0)
                    .WithMessage($@"'{{PropertyName}}' is required but was missing, please try again.");
            }
        }

        /// <summary>
        /// A string code limited to 100 characters. Its value is not checked against any list of
        /// known priorities here.
        /// </summary>
        private void CheckPriorityCode(Common.Domain.ProjectTask newEntity, Common.Domain.ProjectTask oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.PriorityCode))
            {
                if (IsColumnLockedInWorkflow("PriorityCode"))
                {
                    throw new Exception($@"The {"PriorityCode"} field is locked.");
                }

                RuleFor(x => x.PriorityCode)
                    .Length(0, PriorityCodeLength)
                    .WithMessage($@"'{{PropertyName}}' must be no longer than {PriorityCodeLength} characters. {{TotalLength}} characters were entered, please try again.");

                if (IsColumnRequiredInWorkflow("PriorityCode") || IsColumnRequiredInProject("PriorityCode"))
                {
                    RuleFor(x => x.PriorityCode)
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage($@"'{{PropertyName}}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) && IsColumnRequiredInWorkflow("PriorityCode"))
            {
                RuleFor(x => x.PriorityCode)
                    .Must(s => !string.IsNullOrWhiteSpace(s))
                    .WithMessage($@"'{{PropertyName}}' is required but was missing, please try again.");
            }
        }

        /// <summary>
        /// There is no status-change fallback branch, since StatusCode is what triggers that
        /// fallback in the other methods. The lock and requirement lookups use the new status
        /// value, which was already used to load the lists in Check.
        /// </summary>
        private void CheckStatusCode(Common.Domain.ProjectTask newEntity, Common.Domain.ProjectTask oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode))
            {
                if (IsColumnLockedInWorkflow("StatusCode"))
                {
                    throw new Exception($@"The {"StatusCode"} field is locked.");
                }

                // Only the length is checked. Whether the status value itself is allowed is not
                // decided here.
                RuleFor(x => x.StatusCode)
                    .Length(0, StatusCodeLength)
                    .WithMessage($@"'{{PropertyName}}' must be no longer than {StatusCodeLength} characters. {{TotalLength}} characters were entered, please try again.");

                if (IsColumnRequiredInWorkflow("StatusCode") || IsColumnRequiredInProject("StatusCode"))
                {
                    RuleFor(x => x.StatusCode)
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage($@"'{{PropertyName}}' is required but was missing, please try again.");
                }
            }
        }

        /// <summary>
        /// Only a length limit, with no lock or required check. The 50-character GroupingLength is
        /// shared with SubGrouping.
        /// </summary>
        private void CheckGrouping(Common.Domain.ProjectTask newEntity, Common.Domain.ProjectTask oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Grouping))
            {
                RuleFor(x => x.Grouping)
                    .Length(0, GroupingLength)
                    .WithMessage($@"'{{PropertyName}}' must be no longer than {GroupingLength} characters. {{TotalLength}} characters were entered, please try again.");
            }
        }

        /// <summary>
        /// Same 50-character limit as Grouping, with no lock or required check.
        /// </summary>
        private void CheckSubGrouping(Common.Domain.ProjectTask newEntity, Common.Domain.ProjectTask oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.SubGrouping))
            {
                RuleFor(x => x.SubGrouping)
                    .Length(0, GroupingLength)
                    .WithMessage($@"'{{PropertyName}}' must be no longer than {GroupingLength} characters. {{TotalLength}} characters were entered, please try again.");
            }
        }

        /// <summary>
        /// Only a length limit of 200 characters. Keyword content and separators are not checked.
        /// </summary>
        private void CheckKeywords(Common.Domain.ProjectTask newEntity, Common.Domain.ProjectTask oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Keywords))
            {
                RuleFor(x => x.Keywords)
                    .Length(0, KeywordsLength)
                    .WithMessage($@"'{{PropertyName}}' must be no longer than {KeywordsLength} characters. {{TotalLength}} characters were entered, please try again.");
            }
        }

        /// <summary>
        /// Only non-negative values are accepted: 0 passes and -1 fails. There is no lock or
        /// required check.
        /// </summary>
        private void CheckSortOrder(Common.Domain.ProjectTask newEntity, Common.Domain.ProjectTask oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.SortOrder))
            {
                RuleFor(x => x.SortOrder)
                    .GreaterThanOrEqualTo(0)
                    .WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
            }
        }

        /// <summary>
        /// Checked only for a total length of at most 1000 characters. The content is not split or
        /// parsed as addresses here.
        /// </summary>
        private void CheckOtherReminderEmails(Common.Domain.ProjectTask newEntity, Common.Domain.ProjectTask oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.OtherReminderEmails))
            {
                RuleFor(x => x.OtherReminderEmails)
                    .Length(0, OtherReminderEmailsLength)
                    .WithMessage($@"'{{PropertyName}}' must be no longer than {OtherReminderEmailsLength} characters. {{TotalLength}} characters were entered, please try again.");
            }
        }

        /// <summary>
        /// No length rule applies, only the workflow lock and the workflow or project requirement.
        /// </summary>
        private void CheckDescription(Common.Domain.ProjectTask newEntity, Common.Domain.ProjectTask oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Description))
            {
                if (IsColumnLockedInWorkflow("Description"))
                {
                    throw new Exception($@"The {"Description"} field is locked.");
                }

                if (IsColumnRequiredInWorkflow("Description") || IsColumnRequiredInProject("Description"))
                {
                    RuleFor(x => x.Description)
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage($@"'{{PropertyName}}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) && IsColumnRequiredInWorkflow("Description"))
            {
                RuleFor(x => x.Description)
                    .Must(s => !string.IsNullOrWhiteSpace(s))
                    .WithMessage($@"'{{PropertyName}}' is required but was missing, please try again.");
            }
        }

        /// <summary>
        /// For dates, required means later than DateTime.MinValue, so a value equal to
        /// DateTime.MinValue fails with the missing message.
        /// </summary>
        private void CheckEstStart(Common.Domain.ProjectTask newEntity, Common.Domain.ProjectTask oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.EstStart))
            {
                if (IsColumnLockedInWorkflow("EstStart"))
                {
                    throw new Exception($@"The {"EstStart"} field is locked.");
                }

                if (IsColumnRequiredInWorkflow("EstStart") || IsColumnRequiredInProject("EstStart"))
                {
                    RuleFor(x => x.EstStart)
                        .GreaterThan(DateTime.MinValue)
                        .WithMessage($@"'{{PropertyName}}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) && IsColumnRequiredInWorkflow("EstStart"))
            {
                RuleFor(x => x.EstStart)
                    .GreaterThan(DateTime.MinValue)
                    .WithMessage($@"'{{PropertyName}}' is required but was missing, please try again.");
            }
        }

        /// <summary>
        /// Same lock and required handling as EstStart. No ordering against EstStart is checked
        /// here.
        /// </summary>
        private void CheckEstFinish(Common.Domain.ProjectTask newEntity, Common.Domain.ProjectTask oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.EstFinish))
            {
                if (IsColumnLockedInWorkflow("EstFinish"))
                {
                    throw new Exception($@"The {"EstFinish"} field is locked.");
                }

                if (IsColumnRequiredInWorkflow("EstFinish") || IsColumnRequiredInProject("EstFinish"))
                {
                    RuleFor(x => x.EstFinish)
                        .GreaterThan(DateTime.MinValue)
                        .WithMessage($@"'{{PropertyName}}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) && IsColumnRequiredInWorkflow("EstFinish"))
            {
                RuleFor(x => x.EstFinish)
                    .GreaterThan(DateTime.MinValue)
                    .WithMessage($@"'{{PropertyName}}' is required but was missing, please try again.");
            }
        }

        /// <summary>
        /// Same date handling as EstStart: when required, the value must be later than
        /// DateTime.MinValue.
        /// </summary>
        private void CheckActStart(Common.Domain.ProjectTask newEntity, Common.Domain.ProjectTask oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.ActStart))
            {
                if (IsColumnLockedInWorkflow("ActStart"))
                {
                    throw new Exception($@"The {"ActStart"} field is locked.");
                }

                if (IsColumnRequiredInWorkflow("ActStart") || IsColumnRequiredInProject("ActStart"))
                {
                    RuleFor(x => x.ActStart)
                        .GreaterThan(DateTime.MinValue)
                        .WithMessage($@"'{{PropertyName}}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) && IsColumnRequiredInWorkflow("ActStart"))
            {
                RuleFor(x => x.ActStart)
                    .GreaterThan(DateTime.MinValue)
                    .WithMessage($@"'{{PropertyName}}' is required but was missing, please try again.");
            }
        }

        /// <summary>
        /// Same date handling as EstStart. No ordering against ActStart is checked here.
        /// </summary>
        private void CheckActFinish(Common.Domain.ProjectTask newEntity, Common.Domain.ProjectTask oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.ActFinish))
            {
                if (IsColumnLockedInWorkflow("ActFinish"))
                {
                    throw new Exception($@"The {"ActFinish"} field is locked.");
                }

                if (IsColumnRequiredInWorkflow("ActFinish") || IsColumnRequiredInProject("ActFinish"))
                {
                    RuleFor(x => x.ActFinish)
                        .GreaterThan(DateTime.MinValue)
                        .WithMessage($@"'{{PropertyName}}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) && IsColumnRequiredInWorkflow("ActFinish"))
            {
                RuleFor(x => x.ActFinish)
                    .GreaterThan(DateTime.MinValue)
                    .WithMessage($@"'{{PropertyName}}' is required but was missing, please try again.");
            }
        }

        /// <summary>
        /// The base range is 0 to int.MaxValue, and the upper-bound message reads "up to
        /// 2147483647hrs". A requirement raises the floor, so 0 then fails with the missing
        /// message.
        /// </summary>
        private void CheckEstHrsRemaining(Common.Domain.ProjectTask newEntity, Common.Domain.ProjectTask oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.EstHrsRemaining))
            {
                if (IsColumnLockedInWorkflow("EstHrsRemaining"))
                {
                    throw new Exception($@"The {"EstHrsRemaining"} field is locked.");
                }

                RuleFor(x => x.EstHrsRemaining)
                    .GreaterThanOrEqualTo(0)
                    .WithMessage($@"'{{PropertyName}}' must be non-negative, please try again.")
                    .LessThanOrEqualTo(int.MaxValue)
                    .WithMessage($@"'{{PropertyName}}' must be up to {int.MaxValue}hrs, please try again.");

                if (IsColumnRequiredInWorkflow("EstHrsRemaining") || IsColumnRequiredInProject("EstHrsRemaining"))
                {
                    RuleFor(x => x.EstHrsRemaining)
                        .GreaterThan(0)
                        .WithMessage($@"'{{PropertyName}}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) && IsColumnRequiredInWorkflow("EstHrsRemaining"))
            {
                RuleFor(x => x.EstHrsRemaining)
                    .GreaterThan(0)
                    .WithMessage($@"'{{PropertyName}}' is required but was missing, please try again.");
            }
        }

        /// <summary>
        /// Same range and requirement rules as EstHrsRemaining. No relation between the two values
        /// is checked.
        /// </summary>
        private void CheckEstHrs(Common.Domain.ProjectTask newEntity, Common.Domain.ProjectTask oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.EstHrs))
            {
                if (IsColumnLockedInWorkflow("EstHrs"))
                {
                    throw new Exception($@"The {"EstHrs"} field is locked.");
                }

                RuleFor(x => x.EstHrs)
                    .GreaterThanOrEqualTo(0)
                    .WithMessage($@"'{{PropertyName}}' must be non-negative, please try again.")
                    .LessThanOrEqualTo(int.MaxValue)
                    .WithMessage($@"'{{PropertyName}}' must be up to {int.MaxValue}hrs, please try again.");

                if (IsColumnRequiredInWorkflow("EstHrs") || IsColumnRequiredInProject("EstHrs"))
                {
                    RuleFor(x => x.EstHrs)
                        .GreaterThan(0)
                        .WithMessage($@"'{{PropertyName}}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) && IsColumnRequiredInWorkflow("EstHrs"))
            {
                RuleFor(x => x.EstHrs)
                    .GreaterThan(0)
                    .WithMessage($@"'{{PropertyName}}' is required but was missing, please try again.");
            }
        }

        /// <summary>
        /// Same range and requirement rules as EstHrs, applied to the actual hours.
        /// </summary>
        private void CheckActHrs(Common.Domain.ProjectTask newEntity, Common.Domain.ProjectTask oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.ActHrs))
            {
                if (IsColumnLockedInWorkflow("ActHrs"))
                {
                    throw new Exception($@"The {"ActHrs"} field is locked.");
                }

                RuleFor(x => x.ActHrs)
                    .GreaterThanOrEqualTo(0)
                    .WithMessage($@"'{{PropertyName}}' must be non-negative, please try again.")
                    .LessThanOrEqualTo(int.MaxValue)
                    .WithMessage($@"'{{PropertyName}}' must be up to {int.MaxValue}hrs, please try again.");
                if (IsColumnRequiredInWorkflow("ActHrs") || IsColumnRequiredInProject("ActHrs"))
                {
                    RuleFor(x => x.ActHrs)
                        .GreaterThan(0)
                        .WithMessage($@"'{{PropertyName}}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) && IsColumnRequiredInWorkflow("ActHrs"))
            {
                RuleFor(x => x.ActHrs)
                    .GreaterThan(0)
                    .WithMessage($@"'{{PropertyName}}' is required but was missing, please try again.");
            }
        }

        /// <summary>
        /// Non-negative by default. When required, 0 is treated as missing and only positive ids
        /// pass. The id is not looked up to confirm that such a task exists.
        /// </summary>
        private void CheckOriginalId(Common.Domain.ProjectTask newEntity, Common.Domain.ProjectTask oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.OriginalId))
            {
                if (IsColumnLockedInWorkflow("OriginalId"))
                {
                    throw new Exception($@"The {"OriginalId"} field is locked.");
                }

                RuleFor(x => x.OriginalId)
                    .GreaterThanOrEqualTo(0)
                    .WithMessage($@"'{{PropertyName}}' must be non-negative, please try again.");

                if (IsColumnRequiredInWorkflow("OriginalId") || IsColumnRequiredInProject("OriginalId"))
                {
                    RuleFor(x => x.OriginalId)
                        .GreaterThan(0)
                        .WithMessage($@"'{{PropertyName}}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) && IsColumnRequiredInWorkflow("OriginalId"))
            {
                RuleFor(x => x.OriginalId)
                    .GreaterThan(0)
                    .WithMessage($@"'{{PropertyName}}' is required but was missing, please try again.");
            }
        }

        /// <summary>
        /// InclusiveBetween(0, 100) accepts both ends: 0 and 100 pass, -1 and 101 fail. There is no
        /// required rule, and the message is fixed text rather than one that uses PropertyName.
        /// </summary>
        private void CheckPctComplete(Common.Domain.ProjectTask newEntity, Common.Domain.ProjectTask oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.PctComplete))
            {
                if (IsColumnLockedInWorkflow("PctComplete"))
                {
                    throw new Exception($@"The {"PctComplete"} field is locked.");
                }

                RuleFor(x => x.PctComplete)
                    .InclusiveBetween(0, 100)
                    .WithMessage($@"The value specified in the % Complete field must be an integer between 0 and 100");
            }
        }

        /// <summary>
        /// Only non-negative values are accepted. There is no lock or required check.
        /// </summary>
        private void CheckTaskUnits(Common.Domain.ProjectTask newEntity, Common.Domain.ProjectTask oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.TaskUnits))
            {
                RuleFor(x => x.TaskUnits)
                    .GreaterThanOrEqualTo(0)
                    .WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
            }
        }

        /// <summary>
        /// Validated only as a string of at most 10 characters. Its contents are not parsed as a
        /// duration.
        /// </summary>
        private void CheckTaskDuration(Common.Domain.ProjectTask newEntity, Common.Domain.ProjectTask oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.TaskDuration))
            {
                RuleFor(x => x.TaskDuration)
                    .Length(0, TaskDurationLength)
                    .WithMessage($@"'{{PropertyName}}' must be no longer than {TaskDurationLength} characters. {{TotalLength}} characters were entered, please try again.");
            }
        }

        /// <summary>
        /// Only a 30-character length limit. The value is not compared with any list of allowed
        /// options.
        /// </summary>
        private void CheckShowTimeAs(Common.Domain.ProjectTask newEntity, Common.Domain.ProjectTask oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.ShowTimeAs))
            {
                RuleFor(x => x.ShowTimeAs)
                    .Length(0, ShowTimeAsLength)
                    .WithMessage($@"'{{PropertyName}}' must be no longer than {ShowTimeAsLength} characters. {{TotalLength}} characters were entered, please try again.");
            }
        }

        /// <summary>
        /// Only non-negative values are accepted. 0 passes, and the id is not looked up.
        /// </summary>
        private void CheckFirstRecurTaskId(Common.Domain.ProjectTask newEntity, Common.Domain.ProjectTask oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.FirstRecurTaskId))
            {
                RuleFor(x => x.FirstRecurTaskId)
                    .GreaterThanOrEqualTo(0)
                    .WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
            }
        }

        /// <summary>
        /// Same non-negative rule as FirstRecurTaskId, with no lock or required check.
        /// </summary>
        private void CheckFirstMeetingTaskId(Common.Domain.ProjectTask newEntity, Common.Domain.ProjectTask oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.FirstMeetingTaskId))
            {
                RuleFor(x => x.FirstMeetingTaskId)
                    .GreaterThanOrEqualTo(0)
                    .WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
            }
        }

        /// <summary>
        /// Follows the lock, range and requirement pattern. When the field is required, 0 counts as
        /// missing and only a positive folder id passes.
        /// </summary>
        private void CheckFolderId(Common.Domain.ProjectTask newEntity, Common.Domain.ProjectTask oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.FolderId))
            {
                if (IsColumnLockedInWorkflow("FolderId"))
                {
                    throw new Exception($@"The {"FolderId"} field is locked.");
                }

                RuleFor(x => x.FolderId)
                    .GreaterThanOrEqualTo(0)
                    .WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");

                if (IsColumnRequiredInWorkflow("FolderId") || IsColumnRequiredInProject("FolderId"))
                {
                    RuleFor(x => x.FolderId)
                        .GreaterThan(0)
                        .WithMessage($@"'{{PropertyName}}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) && IsColumnRequiredInWorkflow("FolderId"))
            {
                RuleFor(x => x.FolderId)
                    .GreaterThan(0)
                    .WithMessage($@"'{{PropertyName}}' is required but was missing, please try again.");
            }
        }

        /// <summary>
        /// The batch overload ignores newEntities and validates only newEntity, so no cross-entity
        /// checks happen here. It throws on the same conditions as the two-argument Check.
        /// </summary>
        public void Check(Common.Domain.ProjectTask newEntity, Common.Domain.ProjectTask oldEntity, List<Common.Domain.ProjectTask> newEntities)
        {
            Check(newEntity, oldEntity);
        }
    }
}
