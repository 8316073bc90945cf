/*
 * Validates a defect before it is saved, using rules that depend on the current project and on the
 * status the defect is moving into. Check returns early for a null entity or for most bulk
 * actions. Otherwise it loads the project metadata and the required and locked workflow columns
 * into fields that the IsColumn* helpers read. It clears any earlier rules and calls one Check*
 * method per field; each may throw at once for a locked column, or add FluentValidation rules
 * through RuleFor. Validate then runs every added rule, and the failures are joined into one
 * exception, so the instance carries per-call state between these steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;
using ServiceStack.FluentValidation;

namespace ZALNETIA.Core.Manager.Validation.Rules.Defect
{
    using ColumnWorkflow = ZALNETIA.Common.Domain.ColumnWorkflow;
    /// <summary>
    /// Field validator for a defect. Check rebuilds the rule set on every call from the project
    /// metadata and the column workflow for the current project and the incoming status. It then
    /// throws on the first locked field that changed, or on any rule that fails.
    /// </summary>
    public class CheckFieldsForDefect : AbstractValidator<Common.Domain.Defect>, IValidationRule<Common.Domain.Defect>
    {
        /// <summary>
        /// Source of the user ids for the owner and assignee department rules. It is reached only
        /// through the Persons getter, which passes it the department id from the request context.
        /// </summary>
        private readonly IPersonDeptRepository _personDeptsRepository;
        /// <summary>
        /// Supplies the defect fields configured for the current project. Check keeps only the ones
        /// that are unlocked and required, and those feed IsColumnRequiredInProject.
        /// </summary>
        private readonly IMetadataManager _metadataManager;
        /// <summary>
        /// Queried twice on every Check call that gets past the early returns: once for Required
        /// entries and once for Locked entries, both filtered by project, entity code Defect and
        /// the incoming status.
        /// </summary>
        private readonly IColumnWorkflowManager _columnWorkflowManager;
        /// <summary>
        /// Per-request context. Check reads ProjId and BulkAction from it, and the Persons getter
        /// reads DeptId, so the rules built in one call belong to the request that made it.
        /// </summary>
        private readonly ILorbevelRequestContext _context;
        /// <summary>
        /// Only its DoNotCheckWorkflow flag is read here. It is read again on every call to the two
        /// workflow helpers, not cached for the duration of a Check call.
        /// </summary>
        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        /// <summary>
        /// These three lists are set in Check and read by the IsColumn* helpers. The helpers must
        /// only run after Check has filled them, or they throw on a null sequence.
        /// </summary>
        private IEnumerable<Metadata> _projectRequiredColumns;
        /// <summary>
        /// Workflow entries of type Required for the project and the incoming status.
        /// IsColumnRequiredInWorkflow matches these by ColName.
        /// </summary>
        private IEnumerable<ColumnWorkflow> _workflowRequiredColumns;
        /// <summary>
        /// Workflow entries of type Locked for the project and the incoming status. When a matching
        /// field needs validation, the Check* method for it throws before adding any rule.
        /// </summary>
        private IEnumerable<ColumnWorkflow> _workflowLockedColumns;
        /// <summary>
        /// Backing list for the Persons getter. While it is null, the getter runs the department
        /// query instead of returning a stored list.
        /// </summary>
        private List<int> _persons;
        /// <summary>
        /// Used as the 100-character maximum for StatusCode and every code field, and also reused
        /// as the upper bound of PctComplete.
        /// </summary>
        private const int TextLength = 100;
        /// <summary>
        /// Only the Title rule uses this limit. The code fields and StatusCode use TextLength
        /// instead.
        /// </summary>
        private const int TitleLength = 1000;

        /// <summary>
        /// Only stores the five dependencies. No rules or lookups happen here; all of them are
        /// rebuilt inside Check for each entity.
        /// </summary>
        public CheckFieldsForDefect(IPersonDeptRepository personDeptsRepository, IMetadataManager metadataManager, IColumnWorkflowManager columnWorkflowManager, ILorbevelRequestContext context, IGlobalSettingsProvider globalSettingsProvider)
        {
            _personDeptsRepository = personDeptsRepository;
            _metadataManager = metadataManager;
            _columnWorkflowManager = columnWorkflowManager;
            _context = context;
            _globalSettingsProvider = globalSettingsProvider;
        }

        /// <summary>
        /// Ids of the users in the request's department. An id of 0 skips this lookup in the owner
        /// and assignee rules. The getter returns the stored list when _persons is set and
        /// otherwise queries the repository.
        /// </summary>
        private List<int> Persons
        {
            get
            {
                // This null test decides whether the department query runs. Because the Must
                // lambdas in the owner and assignee rules read Persons, the query can run once for
                // each such rule that Validate evaluates.
                if (_persons == null)
                {
                    // Takes each user returned for the department and projects it to its Id.
                    // Contains is later called on the resulting list, so duplicate ids change
                    // nothing.
                    return _personDeptsRepository.GetUsersByDeptId(_context.DeptId)
                        .Select(p => p.Id)
                        .ToList();
                }

                return _persons;
            }
        }

        /// <summary>
        /// Setting DoNotCheckWorkflow to true turns off the workflow required and locked checks.
        /// Project-required columns still apply.
        /// </summary>
        private bool IsColumnRequiredInWorkflow(string columnName)
        {
            // The flag is tested first. When DoNotCheckWorkflow is true, the && short-circuits and
            // the workflow list is not enumerated at all.
            return
                !_globalSettingsProvider.DoNotCheckWorkflow &&
                _workflowRequiredColumns.Any(c => c.ColName == columnName);
        }

        /// <summary>
        /// Matches on Metadata.Name. Project fields marked IsColLocked are excluded from this list
        /// when it is built in Check.
        /// </summary>
        private bool IsColumnRequiredInProject(string columnName)
        {
            // Unlike the two workflow helpers, this one ignores DoNotCheckWorkflow and compares
            // against Metadata.Name rather than ColName. Each call re-runs the Where filter over
            // the in-memory array built in Check.
            return _projectRequiredColumns.Any(c => c.Name == columnName);
        }

        /// <summary>
        /// Locked means the column may not change while the defect is in the incoming status,
        /// unless DoNotCheckWorkflow is set.
        /// </summary>
        private bool IsColumnLockedInWorkflow(string columnName)
        {
            // The comparison uses string equality, which is ordinal and case-sensitive. A stored
            // ColName of "estStart" would therefore not lock the EstStart column.
            return
                !_globalSettingsProvider.DoNotCheckWorkflow &&
                _workflowLockedColumns.Any(c => c.ColName == columnName);
        }

        /// <summary>
        /// oldEntity is passed to ValidationHelper to decide whether each field needs checking. A
        /// null newEntity is ignored.
        /// </summary>
        public void Check(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity)
        {
            // Returns before the context, the metadata manager or the workflow manager is touched,
            // so no exception can come from this call for a null entity.
            if (newEntity == null)
            {
                return;
            }

            // Single saves with no bulk action and the AddRuns and Paste bulk actions go past this
            // point. Any other value returns here with no checks and no exception.
            if (_context.BulkAction != BulkAction.None && _context.BulkAction != BulkAction.AddRuns && _context.BulkAction != BulkAction.Paste)
            {
                return;
            }

            // ToArray reads the project fields once. The Where on the next line is deferred, so it
            // filters this array again each time IsColumnRequiredInProject calls Any.
            var projectFields = _metadataManager.GetProjectFields(EntityCode.Defect, _context.ProjId).ToArray();
            // Only unlocked fields with IsRequired true count as project-required.
            _projectRequiredColumns = projectFields.Where(f => f.IsColLocked == false && f.IsRequired == true);
            // The workflow lists are filtered by the incoming status, so a status change is
            // checked against the lock and required columns of the new status, not the old one.
            _workflowRequiredColumns = _columnWorkflowManager.GetCollection(c => c.ProjectId == _context.ProjId && c.EntityCode == EntityCode.Defect.ToString() && c.Status == newEntity.StatusCode && c.Type == WorkflowColumnType.Required);
            // Same query as the line above, with Type Locked. A column can appear in both lists.
            // For most fields the lock check comes first, so a locked column throws before its
            // required rule is added.
            _workflowLockedColumns = _columnWorkflowManager.GetCollection(c => c.ProjectId == _context.ProjId && c.EntityCode == EntityCode.Defect.ToString() && c.Status == newEntity.StatusCode && c.Type == WorkflowColumnType.Locked);

            // The Check* calls below add rules to this same validator instance through RuleFor.
            // This call runs first so rules added by an earlier Check call are not validated again
            // with this entity.
            ClearAllRules();

            // The order of these calls decides which locked-field exception is thrown when several
            // locked fields change. A lock throws at once, before Validate runs, so no other
            // errors are collected with it.
            CheckTitle(newEntity, oldEntity);
            CheckDescription(newEntity, oldEntity);
            CheckStepsToRepro(newEntity, oldEntity);
            CheckActualResults(newEntity, oldEntity);
            CheckExpectedResults(newEntity, oldEntity);
            CheckFolderId(newEntity, oldEntity);
            CheckTestCaseId(newEntity, oldEntity);
            CheckFunctionalAreaCode(newEntity, oldEntity);
            CheckResolutionCode(newEntity, oldEntity);
            CheckHowFoundCode(newEntity, oldEntity);
            CheckIssueCode(newEntity, oldEntity);
            CheckModuleCode(newEntity, oldEntity);
            CheckOriginCode(newEntity, oldEntity);
            CheckPriorityCode(newEntity, oldEntity);
            CheckResolution(newEntity, oldEntity);
            CheckSeverityCode(newEntity, oldEntity);
            CheckSoftwareVersionCode(newEntity, oldEntity);
            CheckTypeCode(newEntity, oldEntity);
            // StatusCode is checked near the end, but every other Check* method asks
            // ValidationHelper about StatusCode on its own, so moving this call does not change
            // their behaviour.
            CheckStatusCode(newEntity, oldEntity);
            CheckPctComplete(newEntity, oldEntity);
            CheckEstHrs(newEntity, oldEntity);
            CheckActHrs(newEntity, oldEntity);
            CheckEstHrsRemaining(newEntity, oldEntity);
            // The owner and assignee Must lambdas read Persons only when Validate evaluates them.
            // The department query therefore runs during Validate below, not while these rules are
            // being added.
            CheckAssigneeUserId(newEntity, oldEntity);
            CheckOwnerUserId(newEntity, oldEntity);
            CheckActFinish(newEntity, oldEntity);
            CheckActStart(newEntity, oldEntity);
            CheckEstFinish(newEntity, oldEntity);
            CheckEstStart(newEntity, oldEntity);

            // All rules added above run together, and every failure message ends up in one
            // exception. For example, a blank Title and a PctComplete of 150 give two messages
            // joined by "; ".
            var r = Validate(newEntity);
            // When no Check* method added a rule, for example when ValidationHelper reported
            // nothing to check, the result is valid and Check returns normally.
            if (!r.IsValid)
            {
                // A plain Exception carries only the joined messages, with no per-property error
                // list. Callers that need a field name must read it from the message text produced
                // by {PropertyName}.
                throw new Exception(string.Join("; ", r.Errors.Select(x => x.ErrorMessage)));
            }
        }

        /// <summary>
        /// The list of entities is not used. Each entity is checked alone.
        /// </summary>
        public void Check(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity, List<Common.Domain.Defect> newEntities)
        {
            // Delegates to the two-argument Check, so bulk callers get the same null, bulk-action,
            // lock and rule behaviour for each entity they pass.
            Check(newEntity, oldEntity);
        }

        /// <summary>
        /// The pattern repeated in each Check method: when the field is being changed, a workflow
        /// lock throws and the required rule applies. When only the status changes, only the
        /// workflow required rule for the new status applies, not the project rule.
        /// </summary>
        private void CheckEstStart(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.EstStart))
            {
                if (IsColumnLockedInWorkflow("EstStart"))
                {
                    throw new Exception(string.Format("The {0} field is locked.", "EstStart"));
                }

                // Either source is enough: a Required workflow entry for the new status, or a
                // project field that is required and not locked. With DoNotCheckWorkflow set, only
                // the project source can apply.
                if (IsColumnRequiredInWorkflow("EstStart") || IsColumnRequiredInProject("EstStart"))
                {
                    // A required date counts as missing while it still equals DateTime.MinValue.
                    RuleFor(x => x.EstStart)
                        .GreaterThan(DateTime.MinValue)
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) &&
                     IsColumnRequiredInWorkflow("EstStart"))
            {
                // Reached only when ValidationHelper does not ask for EstStart itself but does ask
                // for StatusCode, and the new status lists EstStart as Required. An EstStart still
                // at DateTime.MinValue then fails.
                RuleFor(x => x.EstStart)
                    .GreaterThan(DateTime.MinValue)
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
            }
        }

        /// <summary>
        /// Same shape as CheckEstStart, applied to EstFinish. A lock throws only in the first
        /// branch, so a status change alone never raises the EstFinish lock exception.
        /// </summary>
        private void CheckEstFinish(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.EstFinish))
            {
                if (IsColumnLockedInWorkflow("EstFinish"))
                {
                    throw new Exception(string.Format("The {0} field is locked.", "EstFinish"));
                }

                // The column name and the property name are the same string here, so a workflow or
                // metadata entry named "EstFinish" covers this property.
                if (IsColumnRequiredInWorkflow("EstFinish") || IsColumnRequiredInProject("EstFinish"))
                {
                    RuleFor(x => x.EstFinish)
                        .GreaterThan(DateTime.MinValue)
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) &&
                     IsColumnRequiredInWorkflow("EstFinish"))
            {
                // The project list is not consulted on this path. A project-required EstFinish
                // left at DateTime.MinValue passes a status change as long as the new status does
                // not require it.
                RuleFor(x => x.EstFinish)
                    .GreaterThan(DateTime.MinValue)
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
            }
        }

        /// <summary>
        /// Mirrors CheckEstStart for ActStart. The lock, required and missing-value rules all use
        /// the name "ActStart" for both the column and the property.
        /// </summary>
        private void CheckActStart(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.ActStart))
            {
                if (IsColumnLockedInWorkflow("ActStart"))
                {
                    throw new Exception(string.Format("The {0} field is locked.", "ActStart"));
                }

                // As with the other dates, the requirement is met by any value later than
                // DateTime.MinValue. There is no rule that compares ActStart with ActFinish.
                if (IsColumnRequiredInWorkflow("ActStart") || IsColumnRequiredInProject("ActStart"))
                {
                    RuleFor(x => x.ActStart)
                        .GreaterThan(DateTime.MinValue)
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) &&
                     IsColumnRequiredInWorkflow("ActStart"))
            {
                // Status-only path for ActStart. Only the workflow Required list for the incoming
                // status can add this rule.
                RuleFor(x => x.ActStart)
                    .GreaterThan(DateTime.MinValue)
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
            }
        }

        /// <summary>
        /// Mirrors CheckEstStart for ActFinish, with the same lock-then-required order.
        /// </summary>
        private void CheckActFinish(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.ActFinish))
            {
                if (IsColumnLockedInWorkflow("ActFinish"))
                {
                    throw new Exception(string.Format("The {0} field is locked.", "ActFinish"));
                }

                // Both required sources are checked on every call. IsColumnRequiredInProject runs
                // even when the workflow check has already answered true only if the first operand
                // is false, because || short-circuits.
                if (IsColumnRequiredInWorkflow("ActFinish") || IsColumnRequiredInProject("ActFinish"))
                {
                    RuleFor(x => x.ActFinish)
                        .GreaterThan(DateTime.MinValue)
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) &&
                     IsColumnRequiredInWorkflow("ActFinish"))
            {
                // Added when the status changes into one whose Required entries list ActFinish,
                // whether or not ActFinish itself changed.
                RuleFor(x => x.ActFinish)
                    .GreaterThan(DateTime.MinValue)
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
            }
        }

        /// <summary>
        /// Owner and assignee are the only fields checked against department membership. Any
        /// nonzero id must be found in Persons.
        /// </summary>
        private void CheckOwnerUserId(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.OwnerUserId))
            {
                // The workflow and project column for the owner is named "OwnerName", not the
                // property name. The exception text names OwnerUserId.
                if (IsColumnLockedInWorkflow("OwnerName"))
                {
                    // Throwing here means Validate never runs. Rules already added in this call by
                    // earlier Check* methods are not reported and are cleared by the next Check
                    // call.
                    throw new Exception(string.Format("The {0} field is locked.", "OwnerUserId"));
                }

                // 0 means no owner and is accepted here. Any other id must belong to the
                // department, so for example 42 passes only if user 42 is in Persons.
                RuleFor(x => x.OwnerUserId)
                    .GreaterThanOrEqualTo(0)
                    .WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.")
                    .Must(id => id == 0 || Persons.Contains(id))
                    .WithMessage("'{PropertyName}' must correspond to some user from a department, please try again.");

                // When the owner is required, 0 also fails, through this separate GreaterThan(0)
                // rule.
                if (IsColumnRequiredInWorkflow("OwnerName") || IsColumnRequiredInProject("OwnerName"))
                {
                    // Both rule chains sit on OwnerUserId. A required owner of 0 passes the first
                    // chain and fails this one, giving one message. An owner of 42 who is outside
                    // the department fails only the Must in the first chain.
                    RuleFor(x => x.OwnerUserId)
                        .GreaterThan(0)
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) &&
                     IsColumnRequiredInWorkflow("OwnerName"))
            {
                // On a status-only change the owner is checked only for being above 0. Department
                // membership is not tested, because ValidationHelper did not ask for OwnerUserId.
                RuleFor(x => x.OwnerUserId)
                    .GreaterThan(0)
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
            }
        }

        /// <summary>
        /// Same shape as CheckOwnerUserId, except that the workflow and project lookups use the
        /// column name AssignedToName.
        /// </summary>
        private void CheckAssigneeUserId(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.AssigneeUserId))
            {
                // The assignee is looked up under the column name "AssignedToName".
                if (IsColumnLockedInWorkflow("AssignedToName"))
                {
                    throw new Exception(string.Format("The {0} field is locked.", "AssigneeUserId"));
                }

                // Same rule as for the owner: 0 means unassigned, a nonzero id must be in the
                // department.
                RuleFor(x => x.AssigneeUserId)
                    .GreaterThanOrEqualTo(0)
                    .WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.")
                    .Must(id => id == 0 || Persons.Contains(id))
                    .WithMessage("'{PropertyName}' must correspond to some user from a department, please try again.");

                // Only the name AssignedToName is looked up. A workflow or metadata entry named
                // AssigneeUserId would not make the assignee required here.
                if (IsColumnRequiredInWorkflow("AssignedToName") || IsColumnRequiredInProject("AssignedToName"))
                {
                    RuleFor(x => x.AssigneeUserId)
                        .GreaterThan(0)
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) &&
                     IsColumnRequiredInWorkflow("AssignedToName"))
            {
                // A status change into a status that requires AssignedToName rejects an unassigned
                // defect (id 0), without checking department membership.
                RuleFor(x => x.AssigneeUserId)
                    .GreaterThan(0)
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
            }
        }

        /// <summary>
        /// The hour fields share one pattern: a range rule when the field needs validation, plus a
        /// positive rule when it is required.
        /// </summary>
        private void CheckEstHrsRemaining(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.EstHrsRemaining))
            {
                if (IsColumnLockedInWorkflow("EstHrsRemaining"))
                {
                    throw new Exception(string.Format("The {0} field is locked.", "EstHrsRemaining"));
                }

                // Negative hours are rejected. The upper bound of int.MaxValue is written into the
                // message through {ComparisonValue}.
                RuleFor(x => x.EstHrsRemaining)
                    .GreaterThanOrEqualTo(0)
                    .WithMessage("'{PropertyName}' must be non-negative, please try again.")
                    .LessThanOrEqualTo(int.MaxValue)
                    .WithMessage("'{PropertyName}' must be up to {ComparisonValue}hrs, please try again.");

                if (IsColumnRequiredInWorkflow("EstHrsRemaining") || IsColumnRequiredInProject("EstHrsRemaining"))
                {
                    // A required hour field treats 0 as missing, so a value of 0 fails even though
                    // the range rule above accepts it.
                    RuleFor(x => x.EstHrsRemaining)
                        .GreaterThan(0)
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) &&
                     IsColumnRequiredInWorkflow("EstHrsRemaining"))
            {
                // Status-only path. For example, 0 remaining hours fails when the new status lists
                // EstHrsRemaining as Required, even though it did not change.
                RuleFor(x => x.EstHrsRemaining)
                    .GreaterThan(0)
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
            }
        }

        /// <summary>
        /// Same rules as CheckEstHrsRemaining, applied to ActHrs. A value of -1 fails the first
        /// chain, 0 passes unless ActHrs is required, and 12 passes both.
        /// </summary>
        private void CheckActHrs(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.ActHrs))
            {
                if (IsColumnLockedInWorkflow("ActHrs"))
                {
                    throw new Exception(string.Format("The {0} field is locked.", "ActHrs"));
                }

                // Each WithMessage applies to the validator just before it, so the first message
                // reports a negative value and the second reports the upper bound.
                RuleFor(x => x.ActHrs)
                    .GreaterThanOrEqualTo(0)
                    .WithMessage("'{PropertyName}' must be non-negative, please try again.")
                    .LessThanOrEqualTo(int.MaxValue)
                    .WithMessage("'{PropertyName}' must be up to {ComparisonValue}hrs, please try again.");

                // When ActHrs is required, a value of 0 gives only this rule's message, since 0
                // passes the range chain above.
                if (IsColumnRequiredInWorkflow("ActHrs") || IsColumnRequiredInProject("ActHrs"))
                {
                    RuleFor(x => x.ActHrs)
                        .GreaterThan(0)
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) &&
                     IsColumnRequiredInWorkflow("ActHrs"))
            {
                RuleFor(x => x.ActHrs)
                    .GreaterThan(0)
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
            }
        }

        /// <summary>
        /// Same rules as the other hour fields, applied to EstHrs, including the lock check before
        /// any rule is added.
        /// </summary>
        private void CheckEstHrs(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.EstHrs))
            {
                if (IsColumnLockedInWorkflow("EstHrs"))
                {
                    throw new Exception(string.Format("The {0} field is locked.", "EstHrs"));
                }

                RuleFor(x => x.EstHrs)
                    .GreaterThanOrEqualTo(0)
                    .WithMessage("'{PropertyName}' must be non-negative, please try again.")
                    .LessThanOrEqualTo(int.MaxValue)
                    .WithMessage("'{PropertyName}' must be up to {ComparisonValue}hrs, please try again.");

                // A required EstHrs of 0 fails, while 0.5 would pass if the property type allows
                // fractions. This rule only demands a value greater than 0.
                if (IsColumnRequiredInWorkflow("EstHrs") || IsColumnRequiredInProject("EstHrs"))
                {
                    RuleFor(x => x.EstHrs)
                        .GreaterThan(0)
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) &&
                     IsColumnRequiredInWorkflow("EstHrs"))
            {
                // Status-only path for EstHrs. The range chain is not added here, so a negative
                // value fails only this GreaterThan(0) rule.
                RuleFor(x => x.EstHrs)
                    .GreaterThan(0)
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
            }
        }

        /// <summary>
        /// A lock still throws here, even though PctComplete has no required rule. For example, 101
        /// fails, 100 passes and -1 fails, all with the same fixed message.
        /// </summary>
        private void CheckPctComplete(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.PctComplete))
            {
                if (IsColumnLockedInWorkflow("PctComplete"))
                {
                    throw new Exception(string.Format("The {0} field is locked.", "PctComplete"));
                }

                // TextLength is 100, so this allows 0 to 100 inclusive, matching the message.
                // PctComplete has no required rule, and a status change alone never checks it.
                RuleFor(x => x.PctComplete)
                    .InclusiveBetween(0, TextLength).WithMessage("The value specified in the % Complete field must be " +
                        "an integer between 0 and 100");
            }
        }

        /// <summary>
        /// A blank status fails the Must rule. A 101-character status fails Length, and the message
        /// fills {MaxLength} with 100 and {TotalLength} with 101.
        /// </summary>
        private void CheckStatusCode(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode))
            {
                // StatusCode is never checked for workflow locks. It is always required when it is
                // checked, and it may be up to 100 characters.
                RuleFor(x => x.StatusCode)
                    .Must(s => !string.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.")
                    .Length(0, TextLength)
                    .WithMessage(
                        "'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }

        /// <summary>
        /// Like OriginCode and PctComplete, TypeCode adds nothing on a status-only change. A
        /// changed TypeCode of 120 characters fails, with 120 reported through {TotalLength}.
        /// </summary>
        private void CheckTypeCode(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.TypeCode))
            {
                if (IsColumnLockedInWorkflow("TypeCode"))
                {
                    throw new Exception(string.Format("The {0} field is locked.", "TypeCode"));
                }

                // TypeCode only gets a length limit and a lock check. It has no required rule.
                RuleFor(x => x.TypeCode)
                    .Length(0, TextLength)
                    .WithMessage(
                        "'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }

        /// <summary>
        /// Pattern shared by the code fields that follow: a lock check, then a length limit, then a
        /// non-blank rule when the field is required by workflow or project.
        /// </summary>
        private void CheckSoftwareVersionCode(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.SoftwareVersionCode))
            {
                if (IsColumnLockedInWorkflow("SoftwareVersionCode"))
                {
                    throw new Exception(string.Format("The {0} field is locked.", "SoftwareVersionCode"));
                }

                // Length(0, 100) allows an empty code. Whether the code must be filled is decided
                // only by the required rule below.
                RuleFor(x => x.SoftwareVersionCode)
                    .Length(0, TextLength)
                    .WithMessage(
                        "'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                // A value made only of spaces passes Length(0, 100) but fails this rule, because
                // IsNullOrWhiteSpace treats it as missing.
                if (IsColumnRequiredInWorkflow("SoftwareVersionCode") || IsColumnRequiredInProject("SoftwareVersionCode"))
                {
                    RuleFor(x => x.SoftwareVersionCode)
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) &&
                     IsColumnRequiredInWorkflow("SoftwareVersionCode"))
            {
                // Status-only path. The length rule is not added here, so an over-long code that
                // has not changed is not reported on a status change.
                RuleFor(x => x.SoftwareVersionCode)
                    .Must(s => !string.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
            }
        }

        /// <summary>
        /// Same as CheckSoftwareVersionCode, applied to SeverityCode, including the lock check that
        /// throws before any rule is added.
        /// </summary>
        private void CheckSeverityCode(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.SeverityCode))
            {
                if (IsColumnLockedInWorkflow("SeverityCode"))
                {
                    throw new Exception(string.Format("The {0} field is locked.", "SeverityCode"));
                }

                RuleFor(x => x.SeverityCode)
                    .Length(0, TextLength)
                    .WithMessage(
                        "'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                // When SeverityCode is required, an empty string passes the length rule above and
                // fails this one, giving exactly one message.
                if (IsColumnRequiredInWorkflow("SeverityCode") || IsColumnRequiredInProject("SeverityCode"))
                {
                    RuleFor(x => x.SeverityCode)
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) &&
                     IsColumnRequiredInWorkflow("SeverityCode"))
            {
                // Reached when the new status requires SeverityCode but SeverityCode itself needs
                // no validation.
                RuleFor(x => x.SeverityCode)
                    .Must(s => !string.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
            }
        }

        /// <summary>
        /// Resolution has no length limit here. It gets only the lock check and the non-blank rule,
        /// and both depend on the field being required.
        /// </summary>
        private void CheckResolution(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity)
        {
            // Here the lock check runs only when the field is also required, either by project or
            // workflow after it changed, or by workflow after a status change. A locked but not
            // required Resolution can change without an exception, and a status change into a
            // status that locks and requires it throws even if Resolution did not change.
            if ((ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Resolution) &&
                (IsColumnRequiredInWorkflow("Resolution") || IsColumnRequiredInProject("Resolution"))) ||
                (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) && IsColumnRequiredInWorkflow("Resolution")))
            {
                // With DoNotCheckWorkflow set, this block is reached only through the
                // project-required path, and this test is then false, so no lock exception is
                // thrown.
                if (IsColumnLockedInWorkflow("Resolution"))
                {
                    throw new Exception(string.Format("The {0} field is locked.", "Resolution"));
                }

                // Every path into this block requires Resolution to be required, so the only rule
                // added is the non-blank one.
                RuleFor(x => x.Resolution).Must(s => !string.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
            }
        }

        /// <summary>
        /// Same code-field pattern as SoftwareVersionCode, applied to PriorityCode.
        /// </summary>
        private void CheckPriorityCode(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.PriorityCode))
            {
                if (IsColumnLockedInWorkflow("PriorityCode"))
                {
                    throw new Exception(string.Format("The {0} field is locked.", "PriorityCode"));
                }

                RuleFor(x => x.PriorityCode)
                    .Length(0, TextLength)
                    .WithMessage(
                        "'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                // Either a Required workflow entry for the incoming status or an unlocked,
                // required project field named PriorityCode makes the non-blank rule apply.
                if (IsColumnRequiredInWorkflow("PriorityCode") || IsColumnRequiredInProject("PriorityCode"))
                {
                    RuleFor(x => x.PriorityCode)
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) &&
                     IsColumnRequiredInWorkflow("PriorityCode"))
            {
                // A status change into a status that requires PriorityCode rejects a blank
                // PriorityCode that was never changed.
                RuleFor(x => x.PriorityCode)
                    .Must(s => !string.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
            }
        }

        /// <summary>
        /// Like TypeCode, OriginCode adds nothing on a status-only change, and a locked OriginCode
        /// throws whenever ValidationHelper asks for it.
        /// </summary>
        private void CheckOriginCode(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.OriginCode))
            {
                if (IsColumnLockedInWorkflow("OriginCode"))
                {
                    throw new Exception(string.Format("The {0} field is locked.", "OriginCode"));
                }

                // OriginCode has no required rule, only a lock check and a length limit.
                RuleFor(x => x.OriginCode)
                    .Length(0, TextLength)
                    .WithMessage(
                        "'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }

        /// <summary>
        /// Same code-field pattern as SoftwareVersionCode, applied to ModuleCode.
        /// </summary>
        private void CheckModuleCode(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.ModuleCode))
            {
                if (IsColumnLockedInWorkflow("ModuleCode"))
                {
                    throw new Exception(string.Format("The {0} field is locked.", "ModuleCode"));
                }

                RuleFor(x => x.ModuleCode)
                    .Length(0, TextLength)
                    .WithMessage(
                        "'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                // The required rule is added after the length rule, so a 101-character ModuleCode
                // fails only the length check, while a blank one fails only this check.
                if (IsColumnRequiredInWorkflow("ModuleCode") || IsColumnRequiredInProject("ModuleCode"))
                {
                    RuleFor(x => x.ModuleCode)
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) &&
                     IsColumnRequiredInWorkflow("ModuleCode"))
            {
                // Status-only path for ModuleCode. Only the workflow source is consulted.
                RuleFor(x => x.ModuleCode)
                    .Must(s => !string.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
            }
        }

        /// <summary>
        /// Same code-field pattern as SoftwareVersionCode, applied to IssueCode.
        /// </summary>
        private void CheckIssueCode(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.IssueCode))
            {
                if (IsColumnLockedInWorkflow("IssueCode"))
                {
                    throw new Exception(string.Format("The {0} field is locked.", "IssueCode"));
                }

                RuleFor(x => x.IssueCode)
                    .Length(0, TextLength)
                    .WithMessage(
                        "'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                // For IssueCode the column name and the property name match, so a single entry
                // named "IssueCode" drives the lock, workflow and project checks.
                if (IsColumnRequiredInWorkflow("IssueCode") || IsColumnRequiredInProject("IssueCode"))
                {
                    RuleFor(x => x.IssueCode)
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) &&
                     IsColumnRequiredInWorkflow("IssueCode"))
            {
                // Adds only the non-blank rule. The length limit is not checked when only the
                // status moved.
                RuleFor(x => x.IssueCode)
                    .Must(s => !string.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
            }
        }

        /// <summary>
        /// Same code-field pattern as SoftwareVersionCode, applied to HowFoundCode.
        /// </summary>
        private void CheckHowFoundCode(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.HowFoundCode))
            {
                if (IsColumnLockedInWorkflow("HowFoundCode"))
                {
                    throw new Exception(string.Format("The {0} field is locked.", "HowFoundCode"));
                }

                RuleFor(x => x.HowFoundCode)
                    .Length(0, TextLength)
                    .WithMessage(
                        "'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                // The project source is read from the array built in Check, so a field locked in
                // project metadata never counts as required here.
                if (IsColumnRequiredInWorkflow("HowFoundCode") || IsColumnRequiredInProject("HowFoundCode"))
                {
                    RuleFor(x => x.HowFoundCode)
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) &&
                     IsColumnRequiredInWorkflow("HowFoundCode"))
            {
                // Status-only path for HowFoundCode. Only a Required workflow entry for the new
                // status can add this rule.
                RuleFor(x => x.HowFoundCode)
                    .Must(s => !string.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
            }
        }

        /// <summary>
        /// ResolutionCode is separate from Resolution and follows the ordinary code-field pattern.
        /// Its lock applies whenever ValidationHelper asks for it, whether or not the field is
        /// required.
        /// </summary>
        private void CheckResolutionCode(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.ResolutionCode))
            {
                if (IsColumnLockedInWorkflow("ResolutionCode"))
                {
                    throw new Exception(string.Format("The {0} field is locked.", "ResolutionCode"));
                }

                RuleFor(x => x.ResolutionCode)
                    .Length(0, TextLength)
                    .WithMessage(
                        "'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                // A blank ResolutionCode fails only when it is required. Otherwise an empty code
                // passes the length rule above.
                if (IsColumnRequiredInWorkflow("ResolutionCode") || IsColumnRequiredInProject("ResolutionCode"))
                {
                    RuleFor(x => x.ResolutionCode)
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) &&
                     IsColumnRequiredInWorkflow("ResolutionCode"))
            {
                // Reached on a status change into a status that requires ResolutionCode, when
                // ResolutionCode itself needs no validation.
                RuleFor(x => x.ResolutionCode)
                    .Must(s => !string.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
            }
        }

        /// <summary>
        /// Same code-field pattern as SoftwareVersionCode, applied to FunctionalAreaCode.
        /// </summary>
        private void CheckFunctionalAreaCode(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.FunctionalAreaCode))
            {
                if (IsColumnLockedInWorkflow("FunctionalAreaCode"))
                {
                    throw new Exception(string.Format("The {0} field is locked.", "FunctionalAreaCode"));
                }

                RuleFor(x => x.FunctionalAreaCode)
                    .Length(0, TextLength)
                    .WithMessage(
                        "'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

                // This rule combines with the length rule above. A 150-character value that is
                // required fails only the length check, since it is not blank.
                if (IsColumnRequiredInWorkflow("FunctionalAreaCode") || IsColumnRequiredInProject("FunctionalAreaCode"))
                {
                    RuleFor(x => x.FunctionalAreaCode)
                        .Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) &&
                     IsColumnRequiredInWorkflow("FunctionalAreaCode"))
            {
                // Status-only path. It checks only that FunctionalAreaCode is non-blank for a new
                // status that requires it.
                RuleFor(x => x.FunctionalAreaCode)
                    .Must(s => !string.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
            }
        }

        /// <summary>
        /// TestCaseId is only range-checked. For example, -1 fails with a message that fills
        /// {ComparisonValue} with 0, while 0 and any positive id pass.
        /// </summary>
        private void CheckTestCaseId(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.TestCaseId))
            {
                if (IsColumnLockedInWorkflow("TestCaseId"))
                {
                    throw new Exception(string.Format("The {0} field is locked.", "TestCaseId"));
                }

                // TestCaseId may be 0. It has no required rule.
                RuleFor(x => x.TestCaseId)
                    .GreaterThanOrEqualTo(0)
                    .WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
            }
        }

        /// <summary>
        /// Follows the owner pattern without the department check. A FolderId of 0 passes unless
        /// FolderId is required, and -3 always fails when ValidationHelper asks for it.
        /// </summary>
        private void CheckFolderId(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.FolderId))
            {
                if (IsColumnLockedInWorkflow("FolderId"))
                {
                    throw new Exception(string.Format("The {0} field is locked.", "FolderId"));
                }

                RuleFor(x => x.FolderId)
                    .GreaterThanOrEqualTo(0)
                    .WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");

                // A required folder rejects 0, which the range rule above accepts.
                if (IsColumnRequiredInWorkflow("FolderId") || IsColumnRequiredInProject("FolderId"))
                {
                    // When FolderId is required, 0 fails only this rule, because 0 passes the
                    // GreaterThanOrEqualTo(0) rule above.
                    RuleFor(x => x.FolderId)
                        .GreaterThan(0)
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) &&
                     IsColumnRequiredInWorkflow("FolderId"))
            {
                // On a status-only change, a status that requires FolderId rejects a defect whose
                // folder is still 0.
                RuleFor(x => x.FolderId)
                    .GreaterThan(0)
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
            }
        }

        /// <summary>
        /// ExpectedResults uses its property name for the lock, workflow and project lookups, and
        /// it has no length limit.
        /// </summary>
        private void CheckExpectedResults(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity)
        {
            // ExpectedResults, ActualResults and StepsToRepro follow the Resolution pattern: the
            // lock check only runs inside the required condition.
            if ((ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.ExpectedResults) &&
                (IsColumnRequiredInWorkflow("ExpectedResults") || IsColumnRequiredInProject("ExpectedResults"))) ||
                (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) &&
                IsColumnRequiredInWorkflow("ExpectedResults")))
            {
                // The lock is consulted only after the required condition holds. A locked
                // ExpectedResults that is not required can therefore change without an exception.
                if (IsColumnLockedInWorkflow("ExpectedResults"))
                {
                    throw new Exception(string.Format("The {0} field is locked.", "ExpectedResults"));
                }

                RuleFor(x => x.ExpectedResults).Must(s => !string.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
            }
        }

        /// <summary>
        /// Same structure as CheckExpectedResults, applied to ActualResults, so the lock and the
        /// non-blank rule apply only when the field is required.
        /// </summary>
        private void CheckActualResults(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity)
        {
            if ((ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.ActualResults) &&
                (IsColumnRequiredInWorkflow("ActualResults") || IsColumnRequiredInProject("ActualResults"))) ||
                (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) &&
                 IsColumnRequiredInWorkflow("ActualResults")))
            {
                // Throws for a status change into a status that both locks and requires
                // ActualResults, even if ActualResults kept its value.
                if (IsColumnLockedInWorkflow("ActualResults"))
                {
                    throw new Exception(string.Format("The {0} field is locked.", "ActualResults"));
                }

                RuleFor(x => x.ActualResults).Must(s => !string.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
            }
        }

        /// <summary>
        /// Same structure as CheckExpectedResults, applied to StepsToRepro. It runs third, so its
        /// lock exception can only be raised if Title and Description did not throw, and Title
        /// never throws.
        /// </summary>
        private void CheckStepsToRepro(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity)
        {
            if ((ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StepsToRepro) &&
                (IsColumnRequiredInWorkflow("StepsToRepro") || IsColumnRequiredInProject("StepsToRepro"))) ||
                (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) &&
                IsColumnRequiredInWorkflow("StepsToRepro")))
            {
                // With DoNotCheckWorkflow set this test is false, so only the non-blank rule from
                // a project requirement can apply.
                if (IsColumnLockedInWorkflow("StepsToRepro"))
                {
                    throw new Exception(string.Format("The {0} field is locked.", "StepsToRepro"));
                }

                RuleFor(x => x.StepsToRepro).Must(s => !string.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
            }
        }

        /// <summary>
        /// Description uses the usual changed-or-status-only branches, so unlike Resolution its
        /// lock is checked even when it is not required.
        /// </summary>
        private void CheckDescription(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Description))
            {
                // Description has no length limit here, only a lock check and a required rule.
                if (IsColumnLockedInWorkflow("Description"))
                {
                    throw new Exception(string.Format("The {0} field is locked.", "Description"));
                }

                // A whitespace-only Description fails when it is required, because
                // IsNullOrWhiteSpace treats it the same as null.
                if (IsColumnRequiredInWorkflow("Description") || IsColumnRequiredInProject("Description"))
                {
                    RuleFor(x => x.Description).Must(s => !string.IsNullOrWhiteSpace(s))
                        .WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.StatusCode) &&
                     IsColumnRequiredInWorkflow("Description"))
            {
                // Status-only path. Only a Required workflow entry for the new status can make
                // Description mandatory here.
                RuleFor(x => x.Description).Must(s => !string.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.");
            }
        }

        /// <summary>
        /// Title is the first Check* call, but it never throws, so it cannot decide which lock
        /// exception is raised.
        /// </summary>
        private void CheckTitle(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity)
        {
            // Title has no lock or workflow check. When it is checked it must not be blank and
            // must be at most TitleLength characters (1000), so 1001 characters fail.
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x => x.Title))
            {
                // Both validators sit on one chain. An empty Title fails only the Must rule,
                // because Length(0, 1000) accepts zero characters.
                RuleFor(x => x.Title)
                    .Must(s => !string.IsNullOrWhiteSpace(s))
                    .WithMessage("'{PropertyName}' is required but was missing, please try again.")
                    .Length(0, TitleLength)
                    .WithMessage(
                        "'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }
    }
}
