/*
 * Manages projects by wrapping another project manager. Adding a project passes the entity to the
 * base first, then seeds the new project with a fixed set of per-project choice-list rows through
 * the validation manager. Project lookups for a user combine two steps: the wrapped manager
 * evaluates a department test (optionally active only), and the result is filtered in memory
 * against the project ids the privileges repository allows for an entity code. Two copy paths,
 * CopyProjectData for one destination driven by flags and SynchronizeProject for many destinations
 * driven by per-entity settings, work entity by entity through stored-procedure calls on the
 * project and metadata repositories. Each copy call reads the global AppCode and the source
 * project's custom field rows once and reuses them across its per-entity loop.
 */
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using Domain = ZALNETIA.Common.Domain;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace ZALNETIA.Core.Manager
{
    /// <summary>
    /// This class is the entry point into project business tier. It implements user business functions related to projects management.
    /// </summary>
    public class ProjectManager : ManagerDecoratorBase<Project, int>, IProjectManager
    {
        #region Private variables

        /// <summary>
        /// The wrapped manager, the same object handed to the base constructor. Calls made on it
        /// directly, as in GetProjectName and GetProjectsWithEntityAccess, go straight to the
        /// wrapped instance and bypass the overrides in this class, such as ThrowNotFound.
        /// </summary>
        private readonly IManagerContract<Project, int> _manager;
        private readonly IValidationManager _validationManager;
        /// <summary>
        /// Supplies the project ids a user may reach for a given entity code.
        /// GetProjectsWithEntityAccess intersects that result with the department query.
        /// </summary>
        private readonly IPersonPrivsRepository _personPrivsRepository;
        /// <summary>
        /// Runs the stored procedures that copy users, folders, choice lists, workflows and custom
        /// fields from a source project to a destination project.
        /// </summary>
        private readonly IProjectRepository _projectRepository;
        /// <summary>
        /// Supplies the AppCode passed to every choice-list lookup during copy and synchronization.
        /// Each of those methods reads it once per call and reuses it.
        /// </summary>
        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        /// <summary>
        /// Reads and writes the per-project lists of test custom fields that are shown or required
        /// in a test run. Only CopyProjectData uses it, when custom fields of the Test entity are
        /// copied.
        /// </summary>
        private readonly IPreferenceManager _preferenceManager;
        private readonly IEscalationRuleRepository _escalationRuleRepository;
        /// <summary>
        /// Queried once per copy or sync call for the source project's custom field rows, matched
        /// on GroupId equal to the source project id.
        /// </summary>
        private readonly ICustomFieldRepository _customFieldRepository;
        /// <summary>
        /// Creates the grid metadata for each entity in a destination project. Both copy paths call
        /// it for every entity they process, whatever the other options are.
        /// </summary>
        private readonly IMetadataRepository _metadataRepository;

        #endregion

        #region Initialization

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="manager">IManagerContract instance for project</param>
        /// <param name="validationManager">IValidationManager object instance</param>
        /// <param name="personPrivsRepository">IPersonPrivsRepository object instance</param>
        /// <param name="projectRepository">IProjectRepository object instance</param>
        /// <param name="globalSettingsProvider">IGlobalSettingsProvider object instance</param>
        /// <param name="preferenceManager">IPreferenceManager object instance</param>
        /// <param name="escalationRuleRepository">IEscalationRuleRepository object instance</param>
        /// <param name="customFieldRepository">ICustomFieldRepository object instance</param>
        /// <param name="metadataRepository">IMetadataRepository object instance</param>
        public ProjectManager(IManagerContract<Project, int> manager, IValidationManager validationManager,
            IPersonPrivsRepository personPrivsRepository, IProjectRepository projectRepository,
            IGlobalSettingsProvider globalSettingsProvider, IPreferenceManager preferenceManager,
            IEscalationRuleRepository escalationRuleRepository, ICustomFieldRepository customFieldRepository, 
            IMetadataRepository metadataRepository)
            : base(manager)
        {
            _validationManager = validationManager;
            // _manager holds the same object the base decorator received, so this class and the
            // base both call through one wrapped manager.
            _manager = manager;
            _personPrivsRepository = personPrivsRepository;
            _projectRepository = projectRepository;
            _globalSettingsProvider = globalSettingsProvider;
            _preferenceManager = preferenceManager;
            _escalationRuleRepository = escalationRuleRepository;
            _customFieldRepository = customFieldRepository;
            _metadataRepository = metadataRepository;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Custom filter expression, that affects data retrieval and selection
        /// </summary>
        protected override Expression<Func<Project, bool>> Filter => null;

        /// <summary>
        /// Specific logic that should be invoked in case spesified entity has not been found.
        /// </summary>
        /// <param name="entityId">entity ID</param>
        protected override void ThrowNotFound(int entityId)
        {
            // A missing id and a project the caller may not see raise the same
            // AccessDeniedException with the same message, so callers cannot tell the two cases
            // apart. The entityId argument is not used in the message.
            throw new AccessDeniedException("Unable to perform the operation. The specified project does not exist or you have no permissions to access it.");
        }

        /// <summary>
        /// Adds new project to the system. Also it adds default choiceLists for that project.
        /// </summary>
        /// <param name="entity">The project entity.</param>
        public override Project Add(Project entity)
        {
            // The base Add runs first because every seeded row below needs the new project's Id.
            // The rows use the returned project, not the input entity, so they get whatever Id the
            // add assigned. One project add leads to 130 separate validation Add calls, made in
            // sequence. This method does not undo the project or earlier rows if a later call
            // throws. Editing these lists affects only projects created afterwards, because the
            // seeding runs only here.
            var project = base.Add(entity);
            //TR Patch, need to add three items to TestCaseStatus TR every time when a new project is created
            _validationManager.Add(new Domain.Validation
            {
                ProjectId = project.Id,
                ValidationType = "TestCaseStatus",
                Code = "Active",
                Description = "Active", 
                SortOrder = 0
            });
            // SortOrder values 0, 1 and 2 give the TestCaseStatus list the fixed order Active,
            // Passed, Failed. The same Code, such as Active, appears again under other
            // ValidationType values. Each row sets both ProjectId and ValidationType, and these
            // keep such rows apart.
            _validationManager.Add(new Domain.Validation
            {
                ProjectId = project.Id,
                ValidationType = "TestCaseStatus",
                Code = "Passed",
                Description = "Passed",
                SortOrder = 1
            });
            _validationManager.Add(new Domain.Validation
            {
                ProjectId = project.Id,
                ValidationType = "TestCaseStatus",
                Code = "Failed",
                Description = "Failed",
                SortOrder = 2
            });
            //FS Patch, need to add three items to FunctionalSpecStatus
            _validationManager.Add(new Domain.Validation
            {
                ProjectId = project.Id,
                ValidationType = "FunctionalSpecStatus",
                Code = "Active",
                Description = "Active",
                SortOrder = 0
            });
            // FunctionalSpecStatus uses the same three-step numbering, with Active at 0, Closed at
            // 1 and On Hold at 2.
            _validationManager.Add(new Domain.Validation
            {
                ProjectId = project.Id,
                ValidationType = "FunctionalSpecStatus",
                Code = "Closed",
                Description = "Closed",
                SortOrder = 1
            });
            // On Hold contains a space and is stored exactly as written, both as Code and as
            // Description.
            _validationManager.Add(new Domain.Validation
            {
                ProjectId = project.Id,
                ValidationType = "FunctionalSpecStatus",
                Code = "On Hold",
                Description = "On Hold",
                SortOrder = 2
            });
            //PJ Patch, need to add three items to BugStatus - Active, Resolved, Closed
            _validationManager.Add(new Domain.Validation
            {
                ProjectId = project.Id,
                ValidationType = "BugStatus",
                Code = "Active",
                Description = "Active - Unresolved bug",
                SortOrder = 0
            });
            // Every BugStatus row carries SortOrder 0, including Committee and New added below.
            // The five statuses therefore tie on that field, and SortOrder alone does not fix
            // their order.
            _validationManager.Add(new Domain.Validation
            {
                ProjectId = project.Id,
                ValidationType = "BugStatus",
                Code = "Resolved",
                Description = "Resolved - Ready for re-test",
                SortOrder = 0
            });
            _validationManager.Add(new Domain.Validation
            {
                ProjectId = project.Id,
                ValidationType = "BugStatus",
                Code = "Closed",
                Description = "Closed - Bug was regressed",
                SortOrder = 0
            });
            //PJ Patch, need to add committee vote
            _validationManager.Add(new Domain.Validation
            {
                ProjectId = project.Id,
                ValidationType = "BugStatus",
                Code = "Committee",
                Description = "Committee - Disagree with bug, vote by committee",
                SortOrder = 0
            });
            //PJ Patch, need to add New
            _validationManager.Add(new Domain.Validation
            {
                ProjectId = project.Id,
                ValidationType = "BugStatus",
                Code = "New",
                Description = "New",
                SortOrder = 0
            });
            //PJ Patch, need to add four items to BugSeverity
            _validationManager.Add(new Domain.Validation
            {
                ProjectId = project.Id,
                ValidationType = "BugSeverity",
                Code = "1-Crash",
                Description = "1 - Crashes System"
            });
            // BugSeverity rows set no SortOrder. Their codes start with the digits 1 to 4, so
            // sorting by Code text gives 1-Crash, 2-Major Bug, 3-Workaround, 4-Trivial Bug.
            _validationManager.Add(new Domain.Validation
            {
                ProjectId = project.Id,
                ValidationType = "BugSeverity",
                Code = "2-Major Bug",
                Description = "2 - Major functinality bug"
            });
            _validationManager.Add(new Domain.Validation
            {
                ProjectId = project.Id,
                ValidationType = "BugSeverity",
                Code = "3-Workaround",
                Description = "3 - Bug with workaround"
            });
            _validationManager.Add(new Domain.Validation
            {
                ProjectId = project.Id,
                ValidationType = "BugSeverity",
                Code = "4-Trivial Bug",
                Description = "4 - Trivial bug or suggestion"
            });
            //PJ Patch, need to add three items to BugPriority
            _validationManager.Add(new Domain.Validation
            {
                ProjectId = project.Id,
                ValidationType = "BugPriority",
                Code = "1-Fix ASAP",
                Description = "1 - Fix by next release"
            });
            // BugPriority uses the same digit-prefixed code pattern for its three rows, 1 to 3,
            // and also leaves SortOrder unset.
            _validationManager.Add(new Domain.Validation
            {
                ProjectId = project.Id,
                ValidationType = "BugPriority",
                Code = "2-Fix Soon",
                Description = "2 - Fix soon"
            });
            _validationManager.Add(new Domain.Validation
            {
                ProjectId = project.Id,
                ValidationType = "BugPriority",
                Code = "3-Fix If Time",
                Description = "3 - Fix if time permits"
            });
            //PJ Patch, need to add a software version
            _validationManager.Add(new Domain.Validation
            {
                ProjectId = project.Id,
                ValidationType = "SoftwareVersion",
                Code = "1.0"
            });
            //PJ Patch, need to add issue type: how found
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "BugHowFound", Code = "Spec Review", Description = "Specification review", SortOrder = 0 });
            // BugHowFound rows are numbered SortOrder 0 through 10 in the order they are added, so
            // Other comes last. Inserting an item in the middle means renumbering every row after
            // it.
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "BugHowFound", Code = "Code Review", Description = "Code review", SortOrder = 1 });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "BugHowFound", Code = "Test Review", Description = "Test case development and preparation", SortOrder = 2 });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "BugHowFound", Code = "Test-System", Description = "System testing", SortOrder = 3 });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "BugHowFound", Code = "Test-UAT", Description = "User acceptance testing", SortOrder = 4 });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "BugHowFound", Code = "Test-Beta", Description = "Beta testing", SortOrder = 5 });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "BugHowFound", Code = "Test-Ad hoc", Description = "Ad hoc testing", SortOrder = 6 });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "BugHowFound", Code = "Test-Regression", Description = "Regression testing", SortOrder = 7 });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "BugHowFound", Code = "Test-Config", Description = "Configuration testing", SortOrder = 8 });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "BugHowFound", Code = "Customer", Description = "Customer reported bug", SortOrder = 9 });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "BugHowFound", Code = "Other", Description = "Unknown or unlisted activity", SortOrder = 10 });
            //PJ Patch, need to add issue type: type of issue
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "BugIssue", Code = "Code Defect", Description = "Development or code bug" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "BugIssue", Code = "Content", Description = "Product content bug" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "BugIssue", Code = "Doc Bug", Description = "Documentation bug" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "BugIssue", Code = "Localization", Description = "Localization or translation bug" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "BugIssue", Code = "Spec Issue", Description = "Specification or program management bug" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "BugIssue", Code = "Test Issue", Description = "Testing or test case bug" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "BugIssue", Code = "Work Item", Description = "To-do item or placeholder for unresolved issues" });
            // Of the eight BugIssue rows, only Other sets SortOrder, to 1. If the unset value that
            // Validation gives the other seven is below 1, Other sorts after them.
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "BugIssue", Code = "Other", Description = "Unknown or unlisted type of issue", SortOrder = 1 });
            //PJ Patch, need to add issue type: resolution
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "BugResolution", Code = "By Design", Description = "Agrees with design documents" });
            // None of the seven BugResolution rows sets SortOrder. They are added in alphabetical
            // order of Code, from By Design to Will Not Fix.
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "BugResolution", Code = "Duplicate", Description = "Bug is a duplicate of another" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "BugResolution", Code = "External", Description = "Resolution depends on resolution of another bug" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "BugResolution", Code = "Fixed", Description = "Bug was fixed" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "BugResolution", Code = "Not Repro", Description = "Bug was not reproducible" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "BugResolution", Code = "Postponed", Description = "Bug postponed for a future release" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "BugResolution", Code = "Will Not Fix", Description = "Bug will not be fixed in this or future release" });
            //SS Patch, need to add three items to TaskPriority
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TaskPriority", Code = "1-High", Description = "1-High" });
            // TaskPriority repeats the 1-High, 2-Medium, 3-Low codes that ProjectPlanTaskPriority,
            // TestSetPriority and TestPriority also use further down. Each list has its own rows,
            // so editing one list leaves the others unchanged.
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TaskPriority", Code = "2-Medium", Description = "2-Medium" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TaskPriority", Code = "3-Low", Description = "3-Low" });
            //SS Patch, need to add three items to TaskStatus
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TaskStatus", Code = "Active", Description = "Active" });
            // TaskStatus reuses the Active, Closed, On Hold trio from FunctionalSpecStatus but
            // sets no SortOrder values.
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TaskStatus", Code = "Closed", Description = "Closed" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TaskStatus", Code = "On Hold", Description = "On Hold" });
            //FE Patch, need to add items to FE.FileFormat
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "FEFileFormat", Code = "Word" });
            // FEFileFormat rows carry only a Code, with neither Description nor SortOrder set.
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "FEFileFormat", Code = "Excel" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "FEFileFormat", Code = "Access" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "FEFileFormat", Code = "Powerpoint" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "FEFileFormat", Code = "CAD" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "FEFileFormat", Code = "GIS" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "FEFileFormat", Code = "Picture" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "FEFileFormat", Code = "Text File" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "FEFileFormat", Code = "Rich Text File" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "FEFileFormat", Code = "Web Page" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "FEFileFormat", Code = "CSV File" });
            // Other gets SortOrder 99, while the eleven formats above leave it unset. That keeps
            // Other after them when sorting by SortOrder, as long as the unset value is below 99.
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "FEFileFormat", Code = "Other", SortOrder = 99 });
            //FE Patch, need to add items to FE.Status
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "FEStatus", Code = "Final" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "FEStatus", Code = "Draft" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "FEStatus", Code = "Preliminary" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "FEStatus", Code = "Notes" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "FEStatus", Code = "Urgent" });
            //PJ Patch, need to add origin types
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "BugOrigin", Code = "Requirements" });
            // BugOrigin has six code-only rows. The Documentation code here is a separate row from
            // the Documentation code under BugType below.
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "BugOrigin", Code = "Design" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "BugOrigin", Code = "Coding" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "BugOrigin", Code = "Documentation" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "BugOrigin", Code = "Test Case" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "BugOrigin", Code = "3rd Party SW" });
            //PJ Patch, need to add bug types
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "BugType", Code = "Defect" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "BugType", Code = "Enhancement" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "BugType", Code = "Documentation" });
            //PM Patch, need to add items to Contact type and status
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "ContactStatus", Code = "Active" });
            // ContactStatus and ContactType are two distinct lists seeded back to back, with two
            // statuses and three types.
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "ContactStatus", Code = "Closed" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "ContactType", Code = "Client" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "ContactType", Code = "Sales Lead" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "ContactType", Code = "Vendor" });
            //PP Patch, need to add choice lists for tasks priorities and status
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "ProjectPlanTaskPriority", Code = "1-High", Description = "1-High" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "ProjectPlanTaskPriority", Code = "2-Medium", Description = "2-Medium" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "ProjectPlanTaskPriority", Code = "3-Low", Description = "3-Low" });
            //PP Patch, need to add choice lists for a project plan statuses
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "ProjPlanStatus", Code = "Active", Description = "Project Plan is currently in progress" });
            // The two project plan lists spell their ValidationType differently,
            // ProjectPlanTaskPriority versus ProjPlanStatus. Each row is stored with the exact
            // text written here.
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "ProjPlanStatus", Code = "Closed", Description = "Project Plan has been totally finished" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "ProjPlanStatus", Code = "On Hold", Description = "Project Plan has been put on hold for a while" });
            //built in default choice lists for Test Sets
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TestSetPriority", Code = "1-High", Description = "1-High" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TestSetPriority", Code = "2-Medium", Description = "2-Medium" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TestSetPriority", Code = "3-Low", Description = "3-Low" });
            // TestSetStatus numbers its six states 0 to 5 in the order they are added: New, In
            // Design, Awaiting Approval, Approved, Rejected, Outdated.
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TestSetStatus", Code = "New", Description = "New", SortOrder=0 });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TestSetStatus", Code = "In Design", Description = "In Design",SortOrder=1 });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TestSetStatus", Code = "Awaiting Approval", Description = "Awaiting Approval",SortOrder=2 });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TestSetStatus", Code = "Approved", Description = "Approved",SortOrder=3 });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TestSetStatus", Code = "Rejected", Description = "Rejected",SortOrder=4 });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TestSetStatus", Code = "Outdated", Description = "Outdated",SortOrder=5 });
            //built-in default choice lists for Test Cases
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TestPriority", Code = "1-High", Description = "1-High" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TestPriority", Code = "2-Medium", Description = "2-Medium" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TestPriority", Code = "3-Low", Description = "3-Low" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TestStatus", Code = "New", Description = "New", SortOrder = 0 });
            // TestStatus has the same six codes as TestSetStatus, but every row has SortOrder 0.
            // Unlike the test set list, its order is not fixed by that field.
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TestStatus", Code = "In Design", Description = "In Design", SortOrder = 0 });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TestStatus", Code = "Awaiting Approval", Description = "Awaiting Approval", SortOrder = 0 });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TestStatus", Code = "Approved", Description = "Approved", SortOrder = 0 });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TestStatus", Code = "Rejected", Description = "Rejected", SortOrder = 0 });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TestStatus", Code = "Outdated", Description = "Outdated", SortOrder = 0 });
            //built-in default choice lists for test types
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TestTestType", Code = "Negative", Description = "Negative" });
            // TestTestType seeds four test types whose Code and Description match: Negative,
            // Positive, Regression and Smoke Test.
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TestTestType", Code = "Positive", Description = "Positive" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TestTestType", Code = "Regression", Description = "Regression" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TestTestType", Code = "Smoke Test", Description = "Smoke Test" });
            //built-in default choice lists for test execution types
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TestExecutionType", Code = "Manual", Description = "Manual" });
            // Manual is seeded as one row under each of two separate types, TestExecutionType and
            // TestSetExecutionType. These are the only execution types a new project starts with.
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TestSetExecutionType", Code = "Manual", Description = "Manual" });
            //built-in default choice lists for release status
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "ReleaseStatus", Code = "Awaiting Start", Description = "Awaiting Start"});
            // ReleaseStatus codes such as Closed (Completed) contain spaces and parentheses and
            // are stored verbatim as both Code and Description.
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "ReleaseStatus", Code = "In Progress", Description = "In Progress"});
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "ReleaseStatus", Code = "Closed (Completed)", Description = "Closed (Completed)"});
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "ReleaseStatus", Code = "Closed (Cancelled)", Description = "Closed (Cancelled)"});
            //built in default statuses for test runs
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TestRunStatus", Code = "Passed", Description = "Passed" });
            // The run, run item and run result lists overlap but differ. Runs have Awaiting Run,
            // In Progress and Incomplete; items add Blocked and Skipped; results end at Blocked.
            // That gives five, five and four rows respectively.
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TestRunStatus", Code = "Failed", Description = "Failed" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TestRunStatus", Code = "Awaiting Run", Description = "Awaiting Run" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TestRunStatus", Code = "In Progress", Description = "In Progress" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TestRunStatus", Code = "Incomplete", Description = "Incomplete" });
            //built in default statuses for test run items
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TestRunItemStatus", Code = "Passed", Description = "Passed" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TestRunItemStatus", Code = "Failed", Description = "Failed" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TestRunItemStatus", Code = "Awaiting Run", Description = "Awaiting Run" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TestRunItemStatus", Code = "Blocked", Description = "Blocked" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TestRunItemStatus", Code = "Skipped", Description = "Skipped" });
            //built in default statuses for test run results
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TestRunResultStatus", Code = "Passed", Description = "Passed" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TestRunResultStatus", Code = "Failed", Description = "Failed" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TestRunResultStatus", Code = "Awaiting Run", Description = "Awaiting Run" });
            _validationManager.Add(new Domain.Validation { ProjectId = project.Id, ValidationType = "TestRunResultStatus", Code = "Blocked", Description = "Blocked" });
            // Returns the project from the base Add, so the caller sees the stored entity with its
            // Id. This method does not attach the seeded rows to the returned object.
            return project;
        }

        /// <summary>
        /// Retrievs name of project with given id
        /// </summary>
        /// <param name="id">id of project</param>
        public string GetProjectName(int id)
        {
            // Calls the wrapped manager directly rather than going through this decorator. The
            // null-conditional yields null instead of throwing if that call returns null.
            return _manager.Get(id)?.ProjName;
        }

        #endregion

        #region IProjectManager

        /// <summary>
        /// Retrieves a collection of projects defined in selected department with respect to user privileges.
        /// </summary>
        /// <param name="deptId">Department ID.</param>
        /// <param name="userId">User ID.</param>
        /// <param name="whereExpression">Projects' filter expression</param>
        /// <param name="onlyActive">option specifiying whether to retrieve only active projects or not.</param>
        public IEnumerable<Project> GetAllowedProjects(int deptId, int userId, Expression<Func<Project, bool>> whereExpression = null, bool onlyActive = false)
        {
            // Passes the Project entity code, so a project is listed here only when the privileges
            // repository allows it for that code and it passes the department and optional
            // filters.
            return GetProjectsWithEntityAccess(EntityCode.Project, deptId, userId, whereExpression, onlyActive);
        }

        /// <summary>
        /// Retrieves a collection of projects defined in selected department with respect to user project permissions and project entities access privileges
        /// </summary>
        /// <param name="entityCode">Project entity code</param>
        /// <param name="deptId">Department id</param>
        /// <param name="userId">User id</param>
        /// <param name="whereExpression">filter later</param>
        /// <param name="onlyActive">only active</param>
        public IEnumerable<Project> GetProjectsWithEntityAccess(EntityCode entityCode, int deptId, int userId, Expression<Func<Project, bool>> whereExpression = null, bool onlyActive = false)
        {
            // allowedProject is whatever collection the repository returns for the user. The
            // Contains test at the end runs against it once for each project found in the
            // department.
            var allowedProject = _personPrivsRepository.GetAllowedProjectsByUserId(userId, entityCode);
            // The department test is always applied. The active test and the caller's expression
            // are added to it with And, so a project must satisfy all of them.
            Expression<Func<Project, bool>> where = x => x.DeptId == deptId;
            // For example, with onlyActive true and deptId 5, a project needs DeptId 5 and
            // IsActive true before the privilege check is even reached.
            if(onlyActive) { where = where.And(x => x.IsActive); }
            // The combined expression is evaluated by the wrapped manager. The privilege check on
            // the next line runs on the returned projects in memory.
            var projects = _manager.GetCollection(where.And(whereExpression));
            // Where is deferred, so the privilege filter runs each time the result is enumerated,
            // not here. Example: department projects 1, 2 and 3 with allowed ids {1, 3} give 1 and
            // 3; a user with no allowed ids gets an empty sequence.
            return projects.Where(p => allowedProject.Contains(p.Id));
        }

        /// <summary>
        /// Copy project's data to another existed project.
        /// </summary>
        /// <param name="deptId">Department's identifier.</param>
        /// <param name="sourceProjectId">Source project id.</param>
        /// <param name="destinationProjectId">Destination project id.</param>
        /// <param name="updateUserId">Update user id.</param>
        /// <param name="usersIds">User identifiers.</param>
        /// <param name="copyScreenLayouts">Copy screen layouts option.</param>
        /// <param name="copyFolders">Copy folders option.</param>
        /// <param name="copyChoiceLists">Copy choice lists option.</param>
        /// <param name="copyCustomFields">Copy custom fields option.</param>
        public void CopyProjectData(int deptId, int sourceProjectId, int destinationProjectId, int updateUserId, int[] usersIds,  
            bool copyScreenLayouts, bool copyFolders, bool copyChoiceLists, bool copyCustomFields)
        {
            // A non-positive source or destination id ends the call quietly, with no exception and
            // no changes. For example, a destination of 0 copies nothing.
            if (sourceProjectId <= 0 || destinationProjectId <= 0)
            {
                return;
            }

            // Read once and reused for every entity's choice-list lookup in the loop below.
            var appCode = _globalSettingsProvider.AppCode;

            // Users are copied only when a non-empty list is given; null and an empty array both
            // skip this step. The step runs whatever the four copy flags are set to.
            if (usersIds != null && usersIds.Any())
            {
                _projectRepository.SpCopyUsersToProject(sourceProjectId, destinationProjectId, updateUserId, usersIds);
            }

            // Custom fields for all allowed entities are loaded in one query, even when
            // copyCustomFields is false. They are split per entity later by comparing EntityCode
            // with each enum value's ToString name.
            var customFieldsEntities = ZALNETIA.Common.Constants.SynchronizeProject.AllowedEntities.Select(x => x.ToString()).ToArray();
            var customFields = _customFieldRepository.GetCollection(x => x.GroupId == sourceProjectId && customFieldsEntities.Contains(x.EntityCode)).ToList(); 

            foreach (var entityCode in ZALNETIA.Common.Constants.SynchronizeProject.AllowedEntities)
            {
                // Grids are created for every allowed entity regardless of the flags. The only
                // effect of copyScreenLayouts in this method is whether the first argument is
                // sourceProjectId or 0.
                _metadataRepository.SpCreateProjectGrids((copyScreenLayouts) ? sourceProjectId : 0, destinationProjectId, entityCode);

                // The Page entity gets grids and, when requested, custom fields, but never folders
                // or choice lists.
                if (entityCode != EntityCode.Page)
                {
                    if (copyFolders)
                    {
                        _projectRepository.SpCopyFoldersToProject(sourceProjectId, destinationProjectId, entityCode, updateUserId);
                    }

                    if (copyChoiceLists)
                    {
                        // Codes that start with the entity name followed by -Custom are dropped;
                        // for Bug, any code starting with Bug-Custom is not copied. Each remaining
                        // item leads to one stored-procedure call that passes its Code.
                        var validations = _validationManager.SpGetLookUpsByEntity(appCode, sourceProjectId, entityCode.ToString()).Where(x => !x.Code.StartsWith(string.Format("{0}-Custom", entityCode)));
                        foreach (var item in validations)
                        {
                            _projectRepository.SpCopyChoiceListsToProject(sourceProjectId, destinationProjectId, item.Code, updateUserId);
                        }
                    }
                }

                if (copyCustomFields)
                {
                    // Collects the numbers of the source's custom fields for this entity. The copy
                    // call below is made even when the array is empty.
                    var numbers = customFields.Where(x => x.EntityCode == entityCode.ToString()).ToList().Select(x => x.Number).ToArray();
                    _projectRepository.SpCopyCustomFieldsToProject(sourceProjectId, destinationProjectId, entityCode, numbers, updateUserId);
                    // For the Test entity, the source project's test-run custom field lists, both
                    // the shown list and the required list, are copied to the destination under
                    // the same deptId. This happens only when copyCustomFields is true and Test is
                    // among the allowed entities.
                    if (entityCode == EntityCode.Test)
                    {
                        var testCustomsInTestRun = _preferenceManager.GetTestCustomsInTestRun(sourceProjectId, deptId);
                        var testCustomsRequiredInTestRun = _preferenceManager.GetTestCustomsRequiredInTestRun(sourceProjectId, deptId);

                        // Both lists are read before either is saved, so the destination receives
                        // the values the source held before these two writes.
                        _preferenceManager.SaveTestCustomsInTestRun(testCustomsInTestRun, destinationProjectId, deptId);
                        _preferenceManager.SaveTestCustomsRequiredInTestRun(testCustomsRequiredInTestRun, destinationProjectId, deptId);
                    }
                }
            }
        }

        /// <summary>
        /// Synchronize project.
        /// </summary>
        /// <param name="deptId">Department's identifier.</param>
        /// <param name="sourceProjectId">Source project id.</param>
        /// <param name="destinationProjectsIds">Destination projects ids.</param>
        /// <param name="updateUserId">Update user id.</param>
        /// <param name="usersIds">Users ids.</param>
        /// <param name="entities">Entities.</param>
        public void SynchronizeProject(int deptId, int sourceProjectId, int[] destinationProjectsIds, int updateUserId, int[] usersIds, 
            SyncProjectEntity[] entities)
        {
            // A null or empty destination list returns without doing anything, including the user
            // copy.
            if (destinationProjectsIds == null ||!destinationProjectsIds.Any())
            {
                return;
            }

            // Read once here and reused for every destination and entity in the loops below.
            var appCode = _globalSettingsProvider.AppCode;

            var customFields = new List<CustomField>();
            if (entities != null && entities.Any())
            {
                // The custom field query runs only when at least one entity names custom field
                // numbers. Otherwise customFields stays empty, and no per-entity copy of custom
                // fields happens later.
                if (entities.Any(x => x.CustomFields != null && x.CustomFields.Any()))
                {
                    var customFieldsEntities = entities.Where(x => x.CustomFields != null && x.CustomFields.Any()).Select(x => x.EntityCode.ToString()).ToArray();
                    // Entity codes and numbers are gathered into two separate flat arrays, so the
                    // query returns any source field whose entity is in the first and whose number
                    // is in the second. Example: Bug with {1} and Test with {2} can also return
                    // Bug 2 and Test 1; the per-entity filter further down removes them.
                    var customFieldsNumbers = entities.Where(x => x.CustomFields != null && x.CustomFields.Any()).SelectMany(x => x.CustomFields).Distinct().ToArray();
                    customFields = _customFieldRepository.GetCollection(x => x.GroupId == sourceProjectId && customFieldsEntities.Contains(x.EntityCode) &&
                        customFieldsNumbers.Contains(x.Number)).ToList();
                }
            }

            // Each destination is processed completely, users first and then every entity, before
            // the next destination starts.
            foreach (var destinationProjectId in destinationProjectsIds)
            {
                // The same user list is copied to every destination, and the step is skipped when
                // the list is null or empty.
                if (usersIds != null && usersIds.Any())
                {
                    _projectRepository.SpCopyUsersToProject(sourceProjectId, destinationProjectId, updateUserId, usersIds);
                }
                
                if (entities != null && entities.Any())
                {
                    foreach (var entity in entities)
                    {
                        // Grids are always created with a source of 0 here; synchronization has no
                        // screen-layout option.
                        _metadataRepository.SpCreateProjectGrids(0, destinationProjectId, entity.EntityCode);

                        // As in CopyProjectData, Page skips folders and choice lists, and here
                        // workflows as well.
                        if (entity.EntityCode != EntityCode.Page)
                        {
                            if (entity.Folders)
                            {
                                _projectRepository.SpCopyFoldersToProject(sourceProjectId, destinationProjectId, entity.EntityCode, updateUserId);
                            }

                            if (entity.ChoiceLists)
                            {
                                // Uses the same -Custom prefix exclusion as CopyProjectData,
                                // evaluated separately for each destination.
                                var validations = _validationManager.SpGetLookUpsByEntity(appCode, sourceProjectId, entity.EntityCode.ToString()).Where(x => !x.Code.StartsWith(string.Format("{0}-Custom", entity.EntityCode)));
                                foreach (var item in validations)
                                {
                                    _projectRepository.SpCopyChoiceListsToProject(sourceProjectId, destinationProjectId, item.Code, updateUserId);
                                }
                            }

                            // Workflows are copied only through synchronization; CopyProjectData
                            // has no workflow step.
                            if (entity.Workflows)
                            {
                                _projectRepository.SpCopyWorkflowToProject(sourceProjectId, destinationProjectId, entity.EntityCode, updateUserId);
                            }
                        }

                        if (entity.CustomFields != null && entity.CustomFields.Any())
                        {
                            // Narrows the preloaded fields to this entity's code and its own
                            // requested numbers, removing the cross-matches the combined query
                            // could return.
                            var customFieldsEntity = customFields.Where(x => x.EntityCode == entity.EntityCode.ToString() && entity.CustomFields.Contains(x.Number)).ToList();
                            // Unlike CopyProjectData, the copy call is skipped when no source
                            // field matches, for example when a requested number does not exist in
                            // the source project. Synchronization also does not copy the test-run
                            // custom field preferences.
                            if (customFieldsEntity.Any())
                            {
                                // Distinct keeps each number once, even if it appears on several
                                // matched rows.
                                var numbers = customFieldsEntity.Select(x => x.Number).Distinct().ToArray();
                                _projectRepository.SpCopyCustomFieldsToProject(sourceProjectId, destinationProjectId, entity.EntityCode, numbers, updateUserId);
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
