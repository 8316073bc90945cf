/*
 * Checks a Test entity's fields before it is saved and throws an exception that joins every
 * failure message when any rule fails. Check first reads the project's required metadata fields
 * and the workflow columns marked required or locked for the new entity's status, and stores them
 * in fields. The per-field Check methods then read those fields to choose which FluentValidation
 * rules to add. A field that needs checking and is locked in the workflow throws at once, before
 * any rule runs. The rules that were added then run together in a single Validate call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Common.Domain.TestParams;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;
using ServiceStack.FluentValidation;
using ServiceStack.FluentValidation.Results;


namespace ZALNETIA.Core.Manager.Validation.Rules.Test
{
    using ColumnWorkflow = ZALNETIA.Common.Domain.ColumnWorkflow;
    /// <summary>
    /// Also serves as an IValidationRule, so a single instance both builds its FluentValidation
    /// rules and runs them through Check.
    /// </summary>
    public class CheckFieldsForTest : AbstractValidator<ZALNETIA.Common.Domain.Test>, IValidationRule<ZALNETIA.Common.Domain.Test>
    {
        #region Constants

        /// <summary>
        /// Character limits passed to the Length rules below. The Length and When rules count
        /// characters in the .NET string, not bytes.
        /// </summary>
        public const int TitleLength = 255;
        public const int StatusCodeLength = 100;
        public const int TestTypeLength = 100;
        public const int ExecutionTypeLength = 100;
        public const int PriorityLength = 100;
        public const int TokenFileTitleLength = 100;
        public const int TestTokensLength = 4000;
        public const int TestParamsLength = 1048576;

        #endregion

        #region Private Fields

        /// <summary>
        /// Caches the ids of the department's users. It is filled on first access and never reset,
        /// so it is shared by every later Check on this instance.
        /// </summary>
        private List<int> _persons;

        /// <summary>
        /// Looked up lazily, so the repository is queried only when an AssigneeUserId rule that
        /// needs it actually runs during Validate. A zero id in the optional branch short-circuits
        /// and never triggers the lookup.
        /// </summary>
        private List<int> Persons
        {
            get
            {
                if (_persons == null)
                {
	                // DeptId is read only at the first access. A later change in the context's
	                // department does not refresh the cached list.
	                var deptId = _context.DeptId;
	                _persons = _personDeptsRepository.GetUsersByDeptId(deptId).Select(p => p.Id).ToList();
                }

	            return _persons;
            }
        }
        private readonly IMetadataManager _metadataManager;

        private readonly IPersonDeptRepository _personDeptsRepository;
        private readonly ITestHostRepository _testHostRepository;
        private readonly IColumnWorkflowManager _columnWorkflowManager;
        /// <summary>
        /// Request context that supplies ProjId and BulkAction to Check, and DeptId to Persons.
        /// </summary>
        private readonly ILorbevelRequestContext _context;
        private readonly IGlobalSettingsProvider _globalSettingsProvider;

        #endregion

        #region Constructors

        /// <summary>
        /// Only stores the dependencies. Nothing is queried until Check or Persons runs.
        /// </summary>
        public CheckFieldsForTest(IPersonDeptRepository personDeptsRepository, ITestHostRepository testHostRepository,
            IMetadataManager metadataManager, IColumnWorkflowManager columnWorkflowManager, ILorbevelRequestContext context, IGlobalSettingsProvider globalSettingsProvider)
        {
            _personDeptsRepository = personDeptsRepository;
            _testHostRepository = testHostRepository;
            _metadataManager = metadataManager;
            _columnWorkflowManager = columnWorkflowManager;
            _context = context;
            _globalSettingsProvider = globalSettingsProvider;
        }

        #endregion

        /// <summary>
        /// Set by each Check call before any rule is built. The IsColumn helpers read these fields,
        /// so they only work after Check has assigned them. Before the first Check they are null.
        /// </summary>
        private IEnumerable<Metadata> _projectRequiredColumns;
        private IEnumerable<ColumnWorkflow> _workflowRequiredColumns;
        private IEnumerable<ColumnWorkflow> _workflowLockedColumns;

        /// <summary>
        /// Validates the fields of a test before it is saved
        /// </summary>
        /// <param name="newEntity">Test to save</param>
        /// <param name="oldEntity">Previously stored test</param>
        public void Check(ZALNETIA.Common.Domain.Test newEntity, ZALNETIA.Common.Domain.Test oldEntity)
        {
            // A null entity is accepted silently, with no rules built and no exception thrown.
            if (newEntity == null)
                return;

            // Only single saves (None) and bulk updates are validated. Any other bulk action
            // returns here without checking anything.
            if (_context.BulkAction != BulkAction.None && _context.BulkAction != BulkAction.Update)
			    return; 

            // Where is deferred, so the IsColumnLocked and IsRequired filter runs again on every
            // IsColumnRequiredInProject lookup.
            var projectFields = _metadataManager.GetProjectFields(EntityCode.Test, _context.ProjId);
            _projectRequiredColumns = projectFields.Where(f => !f.IsColLocked && f.IsRequired);

            // Keyed to newEntity.StatusCode, so the columns that are required or locked are those
            // of the status being saved, not the old status.
            _workflowRequiredColumns = _columnWorkflowManager.GetCollection(c => c.ProjectId == _context.ProjId &&
                                                                                c.EntityCode == EntityCode.Test.ToString() &&
                                                                                c.Status == newEntity.StatusCode &&
                                                                                c.Type == WorkflowColumnType.Required);

            _workflowLockedColumns = _columnWorkflowManager.GetCollection(c => c.ProjectId == _context.ProjId &&
                                                                                c.EntityCode == EntityCode.Test.ToString() &&
                                                                                c.Status == newEntity.StatusCode &&
                                                                                c.Type == WorkflowColumnType.Locked);

            // RuleFor and Custom below add rules to this instance on every Check call, so
            // ClearAllRules is called before any of them are added.
            this.ClearAllRules();

            // The order matters for locked fields. The first locked field that needs validation
            // throws from its Check method, so later fields are never examined and no combined
            // message is produced.
            this.CheckTitle(newEntity, oldEntity);
            this.CheckStatusCode(newEntity, oldEntity);
            this.CheckAssigneeUserId(newEntity, oldEntity);
            this.CheckVersion(newEntity, oldEntity);
            this.CheckOriginalId(newEntity, oldEntity);
            this.CheckImportId(newEntity, oldEntity);
            this.CheckScriptSourceId(newEntity, oldEntity);
            this.CheckTestType(newEntity, oldEntity);
            this.CheckExecutionType(newEntity, oldEntity);
            this.CheckPriority(newEntity, oldEntity);
            this.CheckDescription(newEntity, oldEntity);
            this.CheckFolderId(newEntity, oldEntity);
            this.CheckDefaultHostId(newEntity, oldEntity);
            this.CheckTokenFileTitle(newEntity, oldEntity);
            this.CheckTestTokens(newEntity, oldEntity);
            this.CheckIterationCnt(newEntity, oldEntity);
            // Unlike the others, the TestParams rules are added on every call, with no
            // CheckIfValidationNeeded gate.
            this.CheckTestParams(newEntity, oldEntity);

            // All the rules built above run here. Example: a Title of 300 characters and a Version
            // of 0 yield two failures, joined with "; " into the single exception message.
            var validateResult = this.Validate(newEntity);
            if (!validateResult.IsValid)
            {
                // Callers get a plain Exception rather than the ValidationResult, so the
                // individual failures reach them only as text.
                throw new Exception(String.Join("; ", validateResult.Errors.Select(x => x.ErrorMessage)));
            }
        }

        /// <summary>
        /// Checks if the column with the 'columnName' is required in the entity's workflow.
        /// </summary>
        /// <param name="columnName">Test's column name</param>
        private bool IsColumnRequiredInWorkflow(string columnName)
        {
            // The global DoNotCheckWorkflow setting disables workflow requirements and locks
            // alike. Project metadata requirements still apply through IsColumnRequiredInProject.
            if (_globalSettingsProvider.DoNotCheckWorkflow)
                return false;

            return _workflowRequiredColumns.Any(c => c.ColName == columnName);
        }

        /// <summary>
        /// Checks if the column with the 'columnName' is required in project's metadata.
        /// </summary>
        /// <param name="columnName">Test's column name</param>
        private bool IsColumnRequiredInProject(string columnName)
        {
            // Matches on the metadata Name. Locked metadata fields were already excluded when
            // _projectRequiredColumns was built.
            return _projectRequiredColumns.Any(c => c.Name == columnName);
        }

        /// <summary>
        /// Checks if the column with the 'columnName' is locked in the entity's workflow
        /// </summary>
        /// <param name="columnName">Test's column name</param>
        private bool IsColumnLockedInWorkflow(string columnName)
        { 
            if (_globalSettingsProvider.DoNotCheckWorkflow)
                return false;

            // Matches on ColName, which for some properties differs from the property name, such
            // as AssignedToName for AssigneeUserId.
            return _workflowLockedColumns.Any(c => c.ColName == columnName);
        }

        /// <summary>
        /// Rules for Title property
        /// </summary>
        /// <param name="newEntity">Test to save</param>
        private void CheckTitle(ZALNETIA.Common.Domain.Test newEntity, ZALNETIA.Common.Domain.Test oldEntity)
        {
            // Title is always treated as required, whatever the workflow or the project says,
            // whenever the helper asks for it to be checked.
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity,x=>x.Title))
            {
                // Both validators run on the value. Example: "   " fails Must but passes Length(1,
                // 255). An empty string fails both Must and Length's minimum of 1, so two messages
                // are produced.
                RuleFor(x => x.Title).Must(s=>!string.IsNullOrWhiteSpace(s)).WithMessage("'{PropertyName}' is required but was missing, please try again.")
                     .Length(1, TitleLength)
                     .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }

        private void CheckTokenFileTitle(ZALNETIA.Common.Domain.Test newEntity, ZALNETIA.Common.Domain.Test oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x=>x.TokenFileTitle))
            {
                // When applies to the Length before it, so null or blank titles skip the check.
                // Only non-blank values are limited to 100 characters.
                RuleFor(x => x.TokenFileTitle)
                    .Length(0, TokenFileTitleLength)
                    .When(x=>!string.IsNullOrWhiteSpace(x.TokenFileTitle))
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }

        private void CheckTestTokens(ZALNETIA.Common.Domain.Test newEntity, ZALNETIA.Common.Domain.Test oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x=>x.TestTokens))
            {                
                // Same pattern with a 4000-character cap. Example: 4100 non-blank characters fail,
                // and {TotalLength} in the message becomes 4100.
                RuleFor(x => x.TestTokens)
                    .Length(0, TestTokensLength)
                    .When(x=>!string.IsNullOrWhiteSpace(x.TestTokens))
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }

        
        private void CheckStatusCode(ZALNETIA.Common.Domain.Test newEntity, ZALNETIA.Common.Domain.Test oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x=>x.StatusCode))
            {
                // StatusCode is always required when it is checked. Its value also chose the
                // workflow columns that Check loaded.
                RuleFor(x => x.StatusCode).Must(s=>!string.IsNullOrWhiteSpace(s)).WithMessage("'{PropertyName}' is required but was missing, please try again.")
                    .Length(1, StatusCodeLength)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
            }
        }

        
        private void CheckAssigneeUserId(ZALNETIA.Common.Domain.Test newEntity, ZALNETIA.Common.Domain.Test oldEntity)
        {
	        if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x=>x.AssigneeUserId))
	        {
                // The lock is looked up under the column name AssignedToName, while the exception
                // message names AssigneeUserId.
                if (IsColumnLockedInWorkflow("AssignedToName"))
                    throw new Exception(string.Format("The {0} field is locked.", "AssigneeUserId"));

                // When the column is required, 0 is rejected and any positive id must belong to
                // the cached department user list.
                if (IsColumnRequiredInWorkflow("AssignedToName") || IsColumnRequiredInProject("AssignedToName"))
                {                    
			        RuleFor(x => x.AssigneeUserId)
				        .GreaterThan(0).WithMessage("'{PropertyName}' is required but was missing, please try again.")
				        .Must(id => Persons.Contains(id)).WithMessage("'{PropertyName}' must correspond to some user from a department, please try again.");
		        }
                else
                {                    
                    // When the column is optional, 0 is accepted as no assignee. Example: an id of
                    // 0 passes, 42 passes only if it is in Persons, and -1 fails the first rule.
                    RuleFor(x => x.AssigneeUserId)
				        .GreaterThanOrEqualTo(0).WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.")
				        .Must(id => id == 0 || Persons.Contains(id)).WithMessage("'{PropertyName}' must correspond to some user from a department, please try again.");
                }
	        }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x=>x.StatusCode) && IsColumnRequiredInWorkflow("AssignedToName"))
            {                
			    // Reached when the assignee itself needs no check but the status does, and the new
			    // status requires AssignedToName in the workflow. Only the workflow requirement is
			    // tested here, not the project's.
			    RuleFor(x => x.AssigneeUserId)
				    .GreaterThan(0).WithMessage("'{PropertyName}' is required but was missing, please try again.")
				    .Must(id => Persons.Contains(id)).WithMessage("'{PropertyName}' must correspond to some user from a department, please try again.");

            }
        }

        private void CheckVersion(ZALNETIA.Common.Domain.Test newEntity, ZALNETIA.Common.Domain.Test oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x=>x.Version))
            {                
                // Version must be at least 1. Example: 0 fails with {ComparisonValue} shown as 1.
                RuleFor(x => x.Version)
                    .GreaterThanOrEqualTo(1).WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
            }
        }

        private void CheckOriginalId(ZALNETIA.Common.Domain.Test newEntity, ZALNETIA.Common.Domain.Test oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x=>x.OriginalId))
            {                
                // Zero is allowed here. Only negative values fail.
                RuleFor(x => x.OriginalId)
                    .GreaterThanOrEqualTo(0).WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
            }
        }
        private void CheckIterationCnt(ZALNETIA.Common.Domain.Test newEntity, ZALNETIA.Common.Domain.Test oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x=>x.IterationCnt))
            {                
                // Zero iterations pass. Only negative counts fail.
                RuleFor(x => x.IterationCnt)
                    .GreaterThanOrEqualTo(0).WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
            }
        }
        private void CheckImportId(ZALNETIA.Common.Domain.Test newEntity, ZALNETIA.Common.Domain.Test oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x=>x.ImportId))
            {                
                // Zero passes. Only negative values fail.
                RuleFor(x => x.ImportId)
                    .GreaterThanOrEqualTo(0).WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
            }
        }

        private void CheckScriptSourceId(ZALNETIA.Common.Domain.Test newEntity, ZALNETIA.Common.Domain.Test oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x=>x.ScriptSourceId))
            {                
                // Zero passes. Only negative values fail.
                RuleFor(x => x.ScriptSourceId)
                    .GreaterThanOrEqualTo(0).WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
            }
        }

        private void CheckTestType(ZALNETIA.Common.Domain.Test newEntity, ZALNETIA.Common.Domain.Test oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x=>x.TestType))
            {
                // The throw happens while rules are being built, so a locked TestType aborts Check
                // before Validate runs.
                if (IsColumnLockedInWorkflow("TestType"))
                    throw new Exception(string.Format("The {0} field is locked.", "TestType"));

                if (IsColumnRequiredInWorkflow("TestType") || IsColumnRequiredInProject("TestType"))
                {                    
                    RuleFor(x => x.TestType).Must(s => !string.IsNullOrWhiteSpace(s)).WithMessage("'{PropertyName}' is required but was missing, please try again.")
                        .Length(1, TestTypeLength)
                        .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
                }
                else
                {                    
                    // When TestType is not required, a blank value is allowed and the
                    // 100-character limit applies only to non-blank values.
                    RuleFor(x => x.TestType)
                        .Length(0, TestTypeLength)
                        .When(s=>!string.IsNullOrWhiteSpace(s.TestType))
                        .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x=>x.StatusCode) && IsColumnRequiredInWorkflow("TestType"))
            {                
                    // A status change into a status whose workflow requires TestType forces the
                    // value to be present, even if TestType itself needs no check.
                    RuleFor(x => x.TestType).Must(s => !string.IsNullOrWhiteSpace(s)).WithMessage("'{PropertyName}' is required but was missing, please try again.")
                        .Length(1, TestTypeLength)
                        .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

            }

        }

        private void CheckExecutionType(ZALNETIA.Common.Domain.Test newEntity, ZALNETIA.Common.Domain.Test oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x=>x.ExecutionType))
            {
                // Same lock, requirement and status pattern as TestType, with ExecutionTypeLength
                // as the limit.
                if (IsColumnLockedInWorkflow("ExecutionType"))
                    throw new Exception(string.Format("The {0} field is locked.", "ExecutionType"));

                if (IsColumnRequiredInWorkflow("ExecutionType") || IsColumnRequiredInProject("ExecutionType"))
                {                    
                    RuleFor(x => x.ExecutionType).Must(s => !string.IsNullOrWhiteSpace(s)).WithMessage("'{PropertyName}' is required but was missing, please try again.")
                        .Length(1, ExecutionTypeLength)
                        .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
                }
                else
                {                    
                    RuleFor(x => x.ExecutionType)
                        .Length(0, ExecutionTypeLength)
                        .When(s=>!string.IsNullOrWhiteSpace(s.ExecutionType))
                        .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x=>x.StatusCode) && IsColumnRequiredInWorkflow("ExecutionType"))
            {                
                // Reached only through a status change whose workflow requires ExecutionType.
                RuleFor(x => x.ExecutionType).Must(s => !string.IsNullOrWhiteSpace(s)).WithMessage("'{PropertyName}' is required but was missing, please try again.")
                    .Length(1, ExecutionTypeLength)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

            }
        }

        /// <summary>
        /// Rules for Priority property
        /// </summary>
        /// <param name="newEntity">Test to save</param>
        private void CheckPriority(ZALNETIA.Common.Domain.Test newEntity, ZALNETIA.Common.Domain.Test oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x=>x.Priority))
            {
                // Same pattern again, under the Priority column name and PriorityLength.
                if (IsColumnLockedInWorkflow("Priority"))
                    throw new Exception(string.Format("The {0} field is locked.", "Priority"));

                if (IsColumnRequiredInWorkflow("Priority") || IsColumnRequiredInProject("Priority"))
                {                    
                    RuleFor(x => x.Priority).Must(s => !string.IsNullOrWhiteSpace(s)).WithMessage("'{PropertyName}' is required but was missing, please try again.")
                        .Length(1, PriorityLength)
                        .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
                }
                else
                {                    
                    RuleFor(x => x.Priority)
                        .Length(0, PriorityLength)
                        .When(s=>!string.IsNullOrWhiteSpace(s.Priority))
                        .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x=>x.StatusCode) && IsColumnRequiredInWorkflow("Priority"))
            {                
                RuleFor(x => x.Priority).Must(s => !string.IsNullOrWhiteSpace(s)).WithMessage("'{PropertyName}' is required but was missing, please try again.")
                    .Length(1, PriorityLength)
                    .WithMessage("'{PropertyName}' must be no longer than {MaxLength} characters. {TotalLength} characters were entered, please try again.");

            }

        }

        private void CheckDescription(ZALNETIA.Common.Domain.Test newEntity, ZALNETIA.Common.Domain.Test oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x=>x.Description))
            {
                if (IsColumnLockedInWorkflow("Description"))
                    throw new Exception(string.Format("The {0} field is locked.", "Description"));

                if (IsColumnRequiredInWorkflow("Description") || IsColumnRequiredInProject("Description"))
                {                    
                    // Description gets a presence rule only, with no length limit. When it is not
                    // required, no rule is added at all.
                    RuleFor(x => x.Description).Must(s => !string.IsNullOrWhiteSpace(s)).WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x=>x.StatusCode) && IsColumnRequiredInWorkflow("Description"))
            {                
                RuleFor(x => x.Description).Must(s => !string.IsNullOrWhiteSpace(s)).WithMessage("'{PropertyName}' is required but was missing, please try again.");
            }

        }

        private void CheckFolderId(ZALNETIA.Common.Domain.Test newEntity, ZALNETIA.Common.Domain.Test oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x=>x.FolderId))
            {
                if (IsColumnLockedInWorkflow("FolderId"))
                    throw new Exception(string.Format("The {0} field is locked.", "FolderId"));

                if (IsColumnRequiredInWorkflow("FolderId") || IsColumnRequiredInProject("FolderId"))
                {                    
                    // When FolderId is required, 0 counts as missing and so fails.
                    RuleFor(x => x.FolderId).GreaterThan(0).WithMessage("'{PropertyName}' is required but was missing, please try again.");
                }
                else
                {                    
                    // When FolderId is optional, 0 is allowed and only negative ids fail.
                    RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0).WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x=>x.StatusCode) && IsColumnRequiredInWorkflow("FolderId"))
            {                
                RuleFor(x => x.FolderId).GreaterThan(0).WithMessage("'{PropertyName}' is required but was missing, please try again.");

            }
        }

        private void CheckDefaultHostId(ZALNETIA.Common.Domain.Test newEntity, ZALNETIA.Common.Domain.Test oldEntity)
        {
            if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x=>x.HostId))
            {
                // HostId is governed by the column DefaultHostName, so the workflow and the
                // metadata must use that name to lock or require it.
                if (IsColumnLockedInWorkflow("DefaultHostName"))
                    throw new Exception(string.Format("The {0} field is locked.", "DefaultHostName"));

                if (IsColumnRequiredInWorkflow("DefaultHostName") || IsColumnRequiredInProject("DefaultHostName"))
                {                    
                    // When the host is required, a HostId of 0 counts as missing. When it is
                    // optional, only negative values fail.
                    RuleFor(x => x.HostId).GreaterThan(0).WithMessage("'{PropertyName}' is required but was missing, please try again."); ;
                }
                else
                {                    
                    RuleFor(x => x.HostId).GreaterThanOrEqualTo(0).WithMessage("'{PropertyName}' must be greater than or equal to {ComparisonValue}, please try again.");
                }
            }
            else if (ValidationHelper.CheckIfValidationNeeded(newEntity, oldEntity, x=>x.StatusCode) && IsColumnRequiredInWorkflow("DefaultHostName"))
            {                
                RuleFor(x => x.HostId).GreaterThan(0).WithMessage("'{PropertyName}' is required but was missing, please try again."); ;

            }
        }

        #region Implementation of IValidationRule<Test>

        public void Check(ZALNETIA.Common.Domain.Test newEntity, ZALNETIA.Common.Domain.Test oldEntity, List<ZALNETIA.Common.Domain.Test> newEntities)
        {
            // The list of new entities is ignored. Each entity is validated on its own through the
            // two-argument Check.
            Check(newEntity, oldEntity);
        }

        #endregion

        private void CheckTestParams(ZALNETIA.Common.Domain.Test newEntity, ZALNETIA.Common.Domain.Test oldEntity)
        {
            // Reads newEntity captured from Check, which is the object Validate receives. Both
            // TestParams rules enumerate the array directly, so it must be non-null.
            Custom(entity =>
            {
                var errors = new List<string>();

                foreach (var parameterDefinition in newEntity.TestParams)
                {
                    // Each bad name adds one message, which uses the parameter's Order as its
                    // reported ID.
                    if (!TestParamsHelper.NameIsCorrect(parameterDefinition.Name))
                    errors.Add(string.Format("The '{0}' parameter name (the parameter ID is {1}) must not be empty and must contain only letters, numbers or underscores.", parameterDefinition.Name, parameterDefinition.Order));
                }
                
                // All the bad names are merged into one failure against TestParams. Returning null
                // means this rule adds no failure.
                return errors.Any() ? new ValidationFailure("TestParams", string.Join("; ", errors), "Custom") : null;

            });


            Custom(entity =>
            {
                // Compares the count of distinct names with the array length, using the default
                // case-sensitive string equality. Example: names "a", "b", "a" give 2 distinct
                // against a length of 3, so the rule fails. "A" and "a" count as different names.
                return entity.TestParams.Select(p => p.Name).Distinct().Count() != entity.TestParams.Length
                    ? new ValidationFailure("TestParams", "Test parameters must have unique names.", "Custom")
                    : null;
            });
        }
    }
}
