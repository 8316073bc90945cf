/*
 * Fills a SimpleInjector container with the application's manager layer, as one part of the
 * partial Initialize class. Helpers and per-entity business-logic registrations come first. Next
 * come the generic IManagerContract<T, TKey> services, each built by hand from ManagerBase, either
 * from four parts or from a repository alone. The specialised manager interfaces come last. Most
 * of them are auto-wired by SimpleInjector, and a few are built by lambdas that wrap or forward to
 * other registrations. Forwarding lets one object answer to several interfaces, such as a manager
 * that also serves as the deleted-items or history contract for its entity.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Common.Domain.Views;
using ZALNETIA.Common.Domain.Views.Report;
using SimpleInjector;
using ServiceStack.CacheAccess;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Business;
using ZALNETIA.Core.Business.legacy;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Business.legacy;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic;
using ZALNETIA.Core.Contracts.Manager.Helpers;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Manager;
using ZALNETIA.Core.Manager.BizLogic;
using ZALNETIA.Core.Manager.cached;
using ZALNETIA.Core.Manager.FilteringDecorators;
using ZALNETIA.Core.Manager.Helpers;
using ZALNETIA.Core.Manager.Validation;
using ZALNETIA.Core.Repository;

namespace Bootstrapper.Common
{
    public static partial class Initialize
    {
        /// <summary>
        /// Registers the helpers, business-logic rules and data-access managers. Registration order
        /// among these calls only matters for duplicates: SimpleInjector throws when the same
        /// service type is registered twice, unless overriding is turned on elsewhere. The lambdas
        /// below resolve their dependencies only when an instance is first requested, not here, so
        /// a registration may refer to a service registered later in this method or in another part
        /// of this partial class.
        /// </summary>
        public static void Managers(Container container)
        {
            //Helpers
            container.RegisterSingleton<IPropertyNameHelper, PropertyNameHelper>();
            // PropertyNameHelper above is the only singleton in this method. If it took a
            // dependency with a shorter lifestyle, SimpleInjector's verification would report a
            // lifestyle mismatch.
            container.RegisterForScope<IPropertyUiNameHelper, PropertyUiNameHelper>();
            container.RegisterForScope<IDateTimeFormattedHelper, DateTimeFormattedHelper>();
            container.RegisterForScope<ICheckAccessValidationRuleHelper, CheckAccessValidationRuleHelper>();

            // The BizLogicFor* methods must register whatever the manager lambdas below resolve,
            // such as IBizLogic<T>. A missing registration shows up only on first resolution or
            // during verification, not at this call.
            BizLogic(container);

            // The nine calls in this group match, by name, the full ManagerBase registrations
            // below for Defect, Requirement, Note, FileAttachment, Folder, LinkedItem, Release,
            // Audit and FastEditAudit.
            BizLogicForDefect(container);
            BizLogicForRequirement(container);
            BizLogicForNote(container);
            BizLogicForFileAttachment(container);
            BizLogicForFolder(container);
            BizLogicForLinkedItem(container);
            BizLogicForRelease(container);
            BizLogicForAudit(container);
            BizLogicForFastEditAudit(container);

            // Every type named in this group, from Test through TestHost, also gets a four-part
            // ManagerBase registration below and a specialised manager near the end, such as
            // ITestManager or ITestHostManager.
            BizLogicForTest(container);
            BizLogicForTestStep(container);
            BizLogicForAutomation(container);
            BizLogicForTestVersion(container);
            BizLogicForTestSet(container);
            BizLogicForTestSetItem(container);
            BizLogicForTestConfiguration(container);
            BizLogicForTestRun(container);
            BizLogicForTestRunItem(container);
            BizLogicForTestRunResult(container);
            BizLogicForTestToken(container);
            BizLogicForProject(container);
            BizLogicForProjectPlan(container);
            BizLogicForTestSchedule(container);
            BizLogicForTestHost(container);
            
            // Mapping and MappingItem are the Guid-keyed pair in this group. Filter,
            // ListManagerEntity, List, TestStepVersion and Contact are int-keyed, matching their
            // manager registrations below.
            BizLogicForMapping(container);
            BizLogicForMappingItem(container);
            BizLogicForFilter(container);
            BizLogicForListManagerEntity(container);
            BizLogicForList(container);
            BizLogicForTestStepVersion(container);
            BizLogicForContact(container);
            
            // ProjectTask, CustomField, CustomFieldValues, Dept and PasswordHistory all get
            // int-keyed full managers below. CustomFieldValues also has a Guid-keyed history type,
            // CustomFieldValuesHistory, which is built from its repository alone and needs no call
            // here.
            BizLogicForProjectTask(container);
            BizLogicForCustomField(container);
            BizLogicForCustomFieldValues(container);
            BizLogicForDept(container);
            BizLogicForPasswordHistory(container);
            
            // Integration, IntegrationType and IntegrationAudit each share a name with a call in
            // this group and get Guid-keyed full managers below. The Connect and FieldLookupItem
            // managers also resolve IBizLogic<T> and IDomainValidator<T>, but no call is named
            // BizLogicForConnect or BizLogicForFieldLookupItem. Their registrations therefore have
            // to come from one of these calls or from elsewhere.
            BizLogicForExploratoryTest(container);
            BizLogicForExploratoryTestStep(container);
            BizLogicForIntegration(container);
            BizLogicForIntegrationType(container);
            // Person gets a full int-keyed manager and a specialised IPersonManager. PersonLogin
            // and PersonSecurityGroup are built from their repositories alone and need no call
            // here.
            BizLogicForPerson(container);
            BizLogicForIntegrationAudit(container);
            BizLogicForValidation(container);
            BizLogicForIntegrationConnect(container);
            BizLogicForIntegrationFieldLookupItem(container);
            // EmailTemplate, SharedReport, Alert, EmailAlert and ListAlert all get full int-keyed
            // managers below.
            BizLogicForEmailTemplate(container);
            BizLogicForSharedReport(container);
            BizLogicForAlert(container);
            BizLogicForEmailAlert(container);
            BizLogicForListAlert(container);
            // ListCustomField has no IManagerContract registration in this method, although
            // IListCustomFieldManager is registered at the very end.
            BizLogicForListCustomField(container);
            // Workflow and ColumnWorkflow are int-keyed with full managers. WorkflowNode, further
            // down, is Guid-keyed and repository-only, so it needs no call here.
            BizLogicForWorkflow(container);
            BizLogicForColumnWorkflow(container);
            BizLogicForWorkHour(container);

            // SsoSetting and AppSetting each get a full manager below. Each also gets a
            // specialised manager near the end: ISsoSettingsManager and IAppSettingManager.
            BizLogicForSsoSetting(container);
            BizLogicForAppSetting(container);

            // Each full manager is built by hand from four parts: repository, domain validator,
            // business logic and request context. That means the IBizLogic<T> and
            // IDomainValidator<T> for the same T must be resolvable. PasswordHistory, Defect and
            // most of the following types use an int key; MappingItem, Mapping, Audit, Integration
            // and similar types use Guid keys. The key type here must match the repository's key
            // type exactly, because IDataRepository<T, int> and IDataRepository<T, Guid> are
            // different services.
            container.RegisterForScope<IManagerContract<PasswordHistory, int>>(() =>
                new ManagerBase<PasswordHistory, int>(
                    container.GetInstance<IDataRepository<PasswordHistory, int>>(),
                    container.GetInstance<IDomainValidator<PasswordHistory>>(),
                    container.GetInstance<IBizLogic<PasswordHistory>>(),
                    container.GetInstance<ILorbevelRequestContext>()));

            // Asking for IManagerContract<Defect, int> always yields this plain ManagerBase, not
            // DefectManager. IDefectManager is a separate registration further down, and the
            // Defect deleted-items contract forwards to that one, not to this.
            container.RegisterForScope<IManagerContract<Defect, int>>(() =>
                new ManagerBase<Defect, int>(
                    container.GetInstance<IDataRepository<Defect, int>>(),
                    container.GetInstance<IDomainValidator<Defect>>(),
                    container.GetInstance<IBizLogic<Defect>>(),
                    container.GetInstance<ILorbevelRequestContext>()));

            // The same split holds for requirements. IRequirementManager and the Requirement
            // deleted-items contract are registered separately, while this service always builds
            // ManagerBase<Requirement, int>.
            container.RegisterForScope<IManagerContract<Requirement, int>>(() =>
                new ManagerBase<Requirement, int>(
                    container.GetInstance<IDataRepository<Requirement, int>>(),
                    container.GetInstance<IDomainValidator<Requirement>>(),
                    container.GetInstance<IBizLogic<Requirement>>(),
                    container.GetInstance<ILorbevelRequestContext>()));


            // Guid-keyed, so it depends on IDataRepository<MappingItem, Guid>, not an int-keyed
            // repository.
            container.RegisterForScope<IManagerContract<MappingItem, System.Guid>>(() =>
                new ManagerBase<MappingItem, System.Guid>(
                    container.GetInstance<IDataRepository<MappingItem, System.Guid>>(),
                    container.GetInstance<IDomainValidator<MappingItem>>(),
                    container.GetInstance<IBizLogic<MappingItem>>(),
                    container.GetInstance<ILorbevelRequestContext>()));
            // Note and FileAttachment are each reachable three ways: this plain contract, a
            // specialised manager (INotesManager or IAttachmentManager), and a deleted-items
            // contract that forwards to that specialised manager.
            container.RegisterForScope<IManagerContract<Note, int>>(() =>
                new ManagerBase<Note, int>(
                    container.GetInstance<IDataRepository<Note, int>>(),
                    container.GetInstance<IDomainValidator<Note>>(),
                    container.GetInstance<IBizLogic<Note>>(),
                    container.GetInstance<ILorbevelRequestContext>()));
            container.RegisterForScope<IManagerContract<FileAttachment, int>>(() =>
                new ManagerBase<FileAttachment, int>(
                    container.GetInstance<IDataRepository<FileAttachment, int>>(),
                    container.GetInstance<IDomainValidator<FileAttachment>>(),
                    container.GetInstance<IBizLogic<FileAttachment>>(),
                    container.GetInstance<ILorbevelRequestContext>()));


            // Like MappingItem, Mapping uses Guid keys, so it asks for IDataRepository<Mapping,
            // System.Guid>. IMappingManager and IMappingItemManager near the end are separate
            // registrations from these two contracts.
            container.RegisterForScope<IManagerContract<Mapping, System.Guid>>(() =>
                new ManagerBase<Mapping, System.Guid>(
                    container.GetInstance<IDataRepository<Mapping, System.Guid>>(),
                    container.GetInstance<IDomainValidator<Mapping>>(),
                    container.GetInstance<IBizLogic<Mapping>>(),
                    container.GetInstance<ILorbevelRequestContext>()));
            // Every lambda here creates a new ManagerBase each time it is invoked. How often that
            // happens depends on the lifestyle that RegisterForScope applies, not on anything
            // inside the lambda.
            container.RegisterForScope<IManagerContract<Folder, int>>(() =>
                new ManagerBase<Folder, int>(
                    container.GetInstance<IDataRepository<Folder, int>>(),
                    container.GetInstance<IDomainValidator<Folder>>(),
                    container.GetInstance<IBizLogic<Folder>>(),
                    container.GetInstance<ILorbevelRequestContext>()));
            // SimpleInjector cannot look inside these lambdas, so its diagnostics do not compare
            // the lifestyles of the four services resolved here with the manager's own lifestyle.
            // Verification still runs each lambda, so an unregistered dependency is caught then.
            container.RegisterForScope<IManagerContract<LinkedItem, int>>(() =>
                new ManagerBase<LinkedItem, int>(
                    container.GetInstance<IDataRepository<LinkedItem, int>>(),
                    container.GetInstance<IDomainValidator<LinkedItem>>(),
                    container.GetInstance<IBizLogic<LinkedItem>>(),
                    container.GetInstance<ILorbevelRequestContext>()));

            // ListManagerEntity and List are separate entity types with separate repositories.
            // IListManagerEntityManager, IListManager and ICurrentListManager near the end are
            // three more distinct services.
            container.RegisterForScope<IManagerContract<ListManagerEntity, int>>(() =>
                new ManagerBase<ListManagerEntity, int>(
                    container.GetInstance<IDataRepository<ListManagerEntity, int>>(),
                    container.GetInstance<IDomainValidator<ListManagerEntity>>(),
                    container.GetInstance<IBizLogic<ListManagerEntity>>(),
                    container.GetInstance<ILorbevelRequestContext>()));

            container.RegisterForScope<IManagerContract<List, int>>(() =>
                new ManagerBase<List, int>(
                    container.GetInstance<IDataRepository<List, int>>(),
                    container.GetInstance<IDomainValidator<List>>(),
                    container.GetInstance<IBizLogic<List>>(),
                    container.GetInstance<ILorbevelRequestContext>()));


            // Each four-part manager asks the container for the request context service rather
            // than building one. The context a manager sees is whatever the container hands out
            // for that service at resolution time.
            container.RegisterForScope<IManagerContract<Release, int>>(() =>
                new ManagerBase<Release, int>(
                    container.GetInstance<IDataRepository<Release, int>>(),
                    container.GetInstance<IDomainValidator<Release>>(),
                    container.GetInstance<IBizLogic<Release>>(),
                    container.GetInstance<ILorbevelRequestContext>()));
            // Audit is Guid-keyed, while FastEditAudit below is int-keyed. Keep each key type in
            // step with its repository registration.
            container.RegisterForScope<IManagerContract<Audit, System.Guid>>(() =>
                new ManagerBase<Audit, System.Guid>(
                    container.GetInstance<IDataRepository<Audit, System.Guid>>(),
                    container.GetInstance<IDomainValidator<Audit>>(),
                    container.GetInstance<IBizLogic<Audit>>(),
                    container.GetInstance<ILorbevelRequestContext>()));

            // FastEditAudit has two specialised managers, IFastEditAuditManager and
            // IFastEditAuditNewManager. Audit likewise has IAuditManager and IAuditNewManager. All
            // four are registered separately from these plain contracts.
            container.RegisterForScope<IManagerContract<FastEditAudit, int>>(() =>
                new ManagerBase<FastEditAudit, int>(
                    container.GetInstance<IDataRepository<FastEditAudit, int>>(),
                    container.GetInstance<IDomainValidator<FastEditAudit>>(),
                    container.GetInstance<IBizLogic<FastEditAudit>>(),
                    container.GetInstance<ILorbevelRequestContext>()));

            // ITestManager, registered near the end, is a separate service from this contract.
            // Changing one registration does not change what the other returns.
            container.RegisterForScope<IManagerContract<Test, int>>(() =>
                new ManagerBase<Test, int>(
                    container.GetInstance<IDataRepository<Test, int>>(),
                    container.GetInstance<IDomainValidator<Test>>(),
                    container.GetInstance<IBizLogic<Test>>(),
                    container.GetInstance<ILorbevelRequestContext>()));

            container.RegisterForScope<IManagerContract<TestStep, int>>(() =>
                new ManagerBase<TestStep, int>(
                    container.GetInstance<IDataRepository<TestStep, int>>(),
                    container.GetInstance<IDomainValidator<TestStep>>(),
                    container.GetInstance<IBizLogic<TestStep>>(),
                    container.GetInstance<ILorbevelRequestContext>()));

            // The plain Automation contract is a ManagerBase, whereas both IAutomationManager and
            // ISecuredAutomationManager near the end give AutomationManager.
            container.RegisterForScope<IManagerContract<Automation, int>>(() =>
                new ManagerBase<Automation, int>(
                    container.GetInstance<IDataRepository<Automation, int>>(),
                    container.GetInstance<IDomainValidator<Automation>>(),
                    container.GetInstance<IBizLogic<Automation>>(),
                    container.GetInstance<ILorbevelRequestContext>()));

            // TestVersion and TestStepVersion have their own managers, separate from Test and
            // TestStep. They also have their own ITestVersionManager and ITestStepVersionManager
            // near the end.
            container.RegisterForScope<IManagerContract<TestVersion, int>>(() =>
                new ManagerBase<TestVersion, int>(
                    container.GetInstance<IDataRepository<TestVersion, int>>(),
                    container.GetInstance<IDomainValidator<TestVersion>>(),
                    container.GetInstance<IBizLogic<TestVersion>>(),
                    container.GetInstance<ILorbevelRequestContext>()));

            container.RegisterForScope<IManagerContract<TestStepVersion, int>>(() =>
                new ManagerBase<TestStepVersion, int>(
                    container.GetInstance<IDataRepository<TestStepVersion, int>>(),
                    container.GetInstance<IDomainValidator<TestStepVersion>>(),
                    container.GetInstance<IBizLogic<TestStepVersion>>(),
                    container.GetInstance<ILorbevelRequestContext>()));

            container.RegisterForScope<IManagerContract<TestSet, int>>(() =>
                new ManagerBase<TestSet, int>(
                    container.GetInstance<IDataRepository<TestSet, int>>(),
                    container.GetInstance<IDomainValidator<TestSet>>(),
                    container.GetInstance<IBizLogic<TestSet>>(),
                    container.GetInstance<ILorbevelRequestContext>()));

            container.RegisterForScope<IManagerContract<TestSetItem, int>>(() =>
                new ManagerBase<TestSetItem, int>(
                    container.GetInstance<IDataRepository<TestSetItem, int>>(),
                    container.GetInstance<IDomainValidator<TestSetItem>>(),
                    container.GetInstance<IBizLogic<TestSetItem>>(),
                    container.GetInstance<ILorbevelRequestContext>()));

            container.RegisterForScope<IManagerContract<TestConfiguration, int>>(() =>
                new ManagerBase<TestConfiguration, int>(
                    container.GetInstance<IDataRepository<TestConfiguration, int>>(),
                    container.GetInstance<IDomainValidator<TestConfiguration>>(),
                    container.GetInstance<IBizLogic<TestConfiguration>>(),
                    container.GetInstance<ILorbevelRequestContext>()));

            // TestRun, TestRunItem and TestRunResult each get a full manager. TestRunAdHoc is
            // built further down from its repository alone.
            container.RegisterForScope<IManagerContract<TestRun, int>>(() =>
                new ManagerBase<TestRun, int>(
                    container.GetInstance<IDataRepository<TestRun, int>>(),
                    container.GetInstance<IDomainValidator<TestRun>>(),
                    container.GetInstance<IBizLogic<TestRun>>(),
                    container.GetInstance<ILorbevelRequestContext>()));

            container.RegisterForScope<IManagerContract<TestRunItem, int>>(() =>
                new ManagerBase<TestRunItem, int>(
                    container.GetInstance<IDataRepository<TestRunItem, int>>(),
                    container.GetInstance<IDomainValidator<TestRunItem>>(),
                    container.GetInstance<IBizLogic<TestRunItem>>(),
                    container.GetInstance<ILorbevelRequestContext>()));

            container.RegisterForScope<IManagerContract<TestRunResult, int>>(() =>
                new ManagerBase<TestRunResult, int>(
                    container.GetInstance<IDataRepository<TestRunResult, int>>(),
                    container.GetInstance<IDomainValidator<TestRunResult>>(),
                    container.GetInstance<IBizLogic<TestRunResult>>(),
                    container.GetInstance<ILorbevelRequestContext>()));

            container.RegisterForScope<IManagerContract<TestToken, int>>(() =>
                new ManagerBase<TestToken, int>(
                    container.GetInstance<IDataRepository<TestToken, int>>(),
                    container.GetInstance<IDomainValidator<TestToken>>(),
                    container.GetInstance<IBizLogic<TestToken>>(),
                    container.GetInstance<ILorbevelRequestContext>()));

            // This manager resolves IDataRepository<Project, int>. The membership registration at
            // the end asks for IProjectRepository instead, which is a different service type.
            container.RegisterForScope<IManagerContract<Project, int>>(() =>
                new ManagerBase<Project, int>(
                    container.GetInstance<IDataRepository<Project, int>>(),
                    container.GetInstance<IDomainValidator<Project>>(),
                    container.GetInstance<IBizLogic<Project>>(),
                    container.GetInstance<ILorbevelRequestContext>()));
            container.RegisterForScope<IManagerContract<ProjectPlan, int>>(() =>
                new ManagerBase<ProjectPlan, int>(
                    container.GetInstance<IDataRepository<ProjectPlan, int>>(),
                    container.GetInstance<IDomainValidator<ProjectPlan>>(),
                    container.GetInstance<IBizLogic<ProjectPlan>>(),
                    container.GetInstance<ILorbevelRequestContext>()));
            container.RegisterForScope<IManagerContract<TestSchedule, int>>(() =>
                new ManagerBase<TestSchedule, int>(
                    container.GetInstance<IDataRepository<TestSchedule, int>>(),
                    container.GetInstance<IDomainValidator<TestSchedule>>(),
                    container.GetInstance<IBizLogic<TestSchedule>>(),
                    container.GetInstance<ILorbevelRequestContext>()));
            // IContactManager is registered further down with auto-wiring, independent of this
            // plain contract.
            container.RegisterForScope<IManagerContract<Contact, int>>(() =>
                new ManagerBase<Contact, int>(
                    container.GetInstance<IDataRepository<Contact, int>>(),
                    container.GetInstance<IDomainValidator<Contact>>(),
                    container.GetInstance<IBizLogic<Contact>>(),
                    container.GetInstance<ILorbevelRequestContext>()));
            container.RegisterForScope<IManagerContract<ProjectTask, int>>(() =>
                new ManagerBase<ProjectTask, int>(
                    container.GetInstance<IDataRepository<ProjectTask, int>>(),
                    container.GetInstance<IDomainValidator<ProjectTask>>(),
                    container.GetInstance<IBizLogic<ProjectTask>>(),
                    container.GetInstance<ILorbevelRequestContext>()));

            container.RegisterForScope<IManagerContract<CustomField, int>>(() =>
                new ManagerBase<CustomField, int>(
                    container.GetInstance<IDataRepository<CustomField, int>>(),
                    container.GetInstance<IDomainValidator<CustomField>>(),
                    container.GetInstance<IBizLogic<CustomField>>(),
                    container.GetInstance<ILorbevelRequestContext>()));

            // CustomFieldValues is reachable four ways: this plain contract,
            // ICustomFieldValuesManager, the deleted-items contract that forwards to that manager,
            // and the history contract keyed on CustomFieldValuesHistory.
            container.RegisterForScope<IManagerContract<CustomFieldValues, int>>(() =>
                new ManagerBase<CustomFieldValues, int>(
                    container.GetInstance<IDataRepository<CustomFieldValues, int>>(),
                    container.GetInstance<IDomainValidator<CustomFieldValues>>(),
                    container.GetInstance<IBizLogic<CustomFieldValues>>(),
                    container.GetInstance<ILorbevelRequestContext>()));

            // Filter gets a full manager, but FilterItem is repository-only further down.
            // IFilterManager near the end is also passed explicitly into GalleryItemManager.
            container.RegisterForScope<IManagerContract<Filter, int>>(() =>
                new ManagerBase<Filter, int>(
                    container.GetInstance<IDataRepository<Filter, int>>(),
                    container.GetInstance<IDomainValidator<Filter>>(),
                    container.GetInstance<IBizLogic<Filter>>(),
                    container.GetInstance<ILorbevelRequestContext>()));

            container.RegisterForScope<IManagerContract<TestHost, int>>(() =>
                new ManagerBase<TestHost, int>(
                    container.GetInstance<IDataRepository<TestHost, int>>(),
                    container.GetInstance<IDomainValidator<TestHost>>(),
                    container.GetInstance<IBizLogic<TestHost>>(),
                    container.GetInstance<ILorbevelRequestContext>()));

            // The membership registration at the end asks for IDeptManager, not for this contract.
            // A change here does not reach MembershipManager.
            container.RegisterForScope<IManagerContract<Dept, int>>(() =>
                new ManagerBase<Dept, int>(
                    container.GetInstance<IDataRepository<Dept, int>>(),
                    container.GetInstance<IDomainValidator<Dept>>(),
                    container.GetInstance<IBizLogic<Dept>>(),
                    container.GetInstance<ILorbevelRequestContext>()));

            // ExploratoryTest and ExploratoryTestStep are closed separately over the generic
            // interfaces. IDomainValidator<ExploratoryTest> and
            // IDomainValidator<ExploratoryTestStep> are therefore distinct services, and each
            // needs its own registration.
            container.RegisterForScope<IManagerContract<ExploratoryTest, int>>(() =>
                new ManagerBase<ExploratoryTest, int>(
                    container.GetInstance<IDataRepository<ExploratoryTest, int>>(),
                    container.GetInstance<IDomainValidator<ExploratoryTest>>(),
                    container.GetInstance<IBizLogic<ExploratoryTest>>(),
                    container.GetInstance<ILorbevelRequestContext>()));

            container.RegisterForScope<IManagerContract<ExploratoryTestStep, int>>(() =>
                new ManagerBase<ExploratoryTestStep, int>(
                    container.GetInstance<IDataRepository<ExploratoryTestStep, int>>(),
                    container.GetInstance<IDomainValidator<ExploratoryTestStep>>(),
                    container.GetInstance<IBizLogic<ExploratoryTestStep>>(),
                    container.GetInstance<ILorbevelRequestContext>()));

            // Integration, IntegrationType, IntegrationAudit, Connect and FieldLookupItem in this
            // stretch are all Guid-keyed, while Person and DeptPerson between them stay int-keyed.
            container.RegisterForScope<IManagerContract<Integration, System.Guid>>(() =>
                new ManagerBase<Integration, System.Guid>(
                    container.GetInstance<IDataRepository<Integration, System.Guid>>(),
                    container.GetInstance<IDomainValidator<Integration>>(),
                    container.GetInstance<IBizLogic<Integration>>(),
                    container.GetInstance<ILorbevelRequestContext>()));

            container.RegisterForScope<IManagerContract<IntegrationType, System.Guid>>(() =>
                new ManagerBase<IntegrationType, System.Guid>(
                    container.GetInstance<IDataRepository<IntegrationType, System.Guid>>(),
                    container.GetInstance<IDomainValidator<IntegrationType>>(),
                    container.GetInstance<IBizLogic<IntegrationType>>(),
                    container.GetInstance<ILorbevelRequestContext>()));

            // Person's manager takes IDataRepository<Person, int>, while the membership
            // registration at the end asks for IPersonRepository. The two are distinct service
            // types.
            container.RegisterForScope<IManagerContract<Person, int>>(() =>
                new ManagerBase<Person, int>(
                    container.GetInstance<IDataRepository<Person, int>>(),
                    container.GetInstance<IDomainValidator<Person>>(),
                    container.GetInstance<IBizLogic<Person>>(),
                    container.GetInstance<ILorbevelRequestContext>()));

            // DeptPerson gets a full manager here, but there is no BizLogicForDeptPerson call in
            // this method. Its IBizLogic<DeptPerson> and validator must therefore be resolvable
            // from registrations made elsewhere.
            container.RegisterForScope<IManagerContract<DeptPerson, int>>(() =>
                new ManagerBase<DeptPerson, int>(
                    container.GetInstance<IDataRepository<DeptPerson, int>>(),
                    container.GetInstance<IDomainValidator<DeptPerson>>(),
                    container.GetInstance<IBizLogic<DeptPerson>>(),
                    container.GetInstance<ILorbevelRequestContext>()));

            container.RegisterForScope<IManagerContract<IntegrationAudit, System.Guid>>(() =>
                new ManagerBase<IntegrationAudit, System.Guid>(
                    container.GetInstance<IDataRepository<IntegrationAudit, System.Guid>>(),
                    container.GetInstance<IDomainValidator<IntegrationAudit>>(),
                    container.GetInstance<IBizLogic<IntegrationAudit>>(),
                    container.GetInstance<ILorbevelRequestContext>()));

            // Connect here is Guid-keyed with a full manager. ConnectDbLog and AddOnConnect
            // further down are Guid-keyed too, but are built from repositories alone.
            container.RegisterForScope<IManagerContract<Connect, System.Guid>>(() =>
                new ManagerBase<Connect, System.Guid>(
                    container.GetInstance<IDataRepository<Connect, System.Guid>>(),
                    container.GetInstance<IDomainValidator<Connect>>(),
                    container.GetInstance<IBizLogic<Connect>>(),
                    container.GetInstance<ILorbevelRequestContext>()));

            container.RegisterForScope<IManagerContract<FieldLookupItem, System.Guid>>(() =>
                new ManagerBase<FieldLookupItem, System.Guid>(
                    container.GetInstance<IDataRepository<FieldLookupItem, System.Guid>>(),
                    container.GetInstance<IDomainValidator<FieldLookupItem>>(),
                    container.GetInstance<IBizLogic<FieldLookupItem>>(),
                    container.GetInstance<ILorbevelRequestContext>()));

            container.RegisterForScope<IManagerContract<Validation, int>>(() =>
                new ManagerBase<Validation, int>(
                    container.GetInstance<IDataRepository<Validation, int>>(),
                    container.GetInstance<IDomainValidator<Validation>>(),
                    container.GetInstance<IBizLogic<Validation>>(),
                    container.GetInstance<ILorbevelRequestContext>()));

            // EmailTemplate and SharedReport each have a full manager here and a specialised
            // manager near the end. SharedChart is repository-only.
            container.RegisterForScope<IManagerContract<EmailTemplate, int>>(() =>
                new ManagerBase<EmailTemplate, int>(
                    container.GetInstance<IDataRepository<EmailTemplate, int>>(),
                    container.GetInstance<IDomainValidator<EmailTemplate>>(),
                    container.GetInstance<IBizLogic<EmailTemplate>>(),
                    container.GetInstance<ILorbevelRequestContext>()));

            container.RegisterForScope<IManagerContract<SharedReport, int>>(() =>
                new ManagerBase<SharedReport, int>(
                    container.GetInstance<IDataRepository<SharedReport, int>>(),
                    container.GetInstance<IDomainValidator<SharedReport>>(),
                    container.GetInstance<IBizLogic<SharedReport>>(),
                    container.GetInstance<ILorbevelRequestContext>()));

            // Alert, EmailAlert and ListAlert are three separate entity types, each with its own
            // full manager and its own specialised manager near the end.
            container.RegisterForScope<IManagerContract<EmailAlert, int>>(() =>
                new ManagerBase<EmailAlert, int>(
                    container.GetInstance<IDataRepository<EmailAlert, int>>(),
                    container.GetInstance<IDomainValidator<EmailAlert>>(),
                    container.GetInstance<IBizLogic<EmailAlert>>(),
                    container.GetInstance<ILorbevelRequestContext>()));

            container.RegisterForScope<IManagerContract<ListAlert, int>>(() =>
                new ManagerBase<ListAlert, int>(
                    container.GetInstance<IDataRepository<ListAlert, int>>(),
                    container.GetInstance<IDomainValidator<ListAlert>>(),
                    container.GetInstance<IBizLogic<ListAlert>>(),
                    container.GetInstance<ILorbevelRequestContext>()));

            container.RegisterForScope<IManagerContract<Workflow, int>>(() =>
                new ManagerBase<Workflow, int>(
                    container.GetInstance<IDataRepository<Workflow, int>>(),
                    container.GetInstance<IDomainValidator<Workflow>>(),
                    container.GetInstance<IBizLogic<Workflow>>(),
                    container.GetInstance<ILorbevelRequestContext>()));

            container.RegisterForScope<IManagerContract<WorkHour, int>>(() =>
                new ManagerBase<WorkHour, int>(
                    container.GetInstance<IDataRepository<WorkHour, int>>(),
                    container.GetInstance<IDomainValidator<WorkHour>>(),
                    container.GetInstance<IBizLogic<WorkHour>>(),
                    container.GetInstance<ILorbevelRequestContext>()));

            // ColumnWorkflow shares no registration with Workflow. Each has its own repository,
            // validator, business logic and specialised manager.
            container.RegisterForScope<IManagerContract<ColumnWorkflow, int>>(() =>
                new ManagerBase<ColumnWorkflow, int>(
                    container.GetInstance<IDataRepository<ColumnWorkflow, int>>(),
                    container.GetInstance<IDomainValidator<ColumnWorkflow>>(),
                    container.GetInstance<IBizLogic<ColumnWorkflow>>(),
                    container.GetInstance<ILorbevelRequestContext>()));

            container.RegisterForScope<IManagerContract<Alert, int>>(() =>
                new ManagerBase<Alert, int>(
                    container.GetInstance<IDataRepository<Alert, int>>(),
                    container.GetInstance<IDomainValidator<Alert>>(),
                    container.GetInstance<IBizLogic<Alert>>(),
                    container.GetInstance<ILorbevelRequestContext>()));
            // The specialised service for SsoSetting is ISsoSettingsManager, with a plural
            // Settings, registered near the end.
            container.RegisterForScope<IManagerContract<SsoSetting, int>>(() =>
                new ManagerBase<SsoSetting, int>(
                    container.GetInstance<IDataRepository<SsoSetting, int>>(),
                    container.GetInstance<IDomainValidator<SsoSetting>>(),
                    container.GetInstance<IBizLogic<SsoSetting>>(),
                    container.GetInstance<ILorbevelRequestContext>()));
            // ManagerBase is used in two constructor shapes in this method: this four-argument one
            // and the one-argument one below. Only the four-argument form receives the request
            // context.
            container.RegisterForScope<IManagerContract<AppSetting, int>>(() =>
                new ManagerBase<AppSetting, int>(
                    container.GetInstance<IDataRepository<AppSetting, int>>(),
                    container.GetInstance<IDomainValidator<AppSetting>>(),
                    container.GetInstance<IBizLogic<AppSetting>>(),
                    container.GetInstance<ILorbevelRequestContext>()));

            // From here on, managers are built from the repository alone, with no validator,
            // business logic or request context. Any validation or rules that these types need
            // must live in the repository or in the specialised managers that wrap these
            // contracts.
            container.RegisterForScope<IManagerContract<CrView, int>>(() =>
                    new ManagerBase<CrView, int>(
                        container.GetInstance<IDataRepository<CrView, int>>()));

            // Metadata's repository-only contract sits beside IMetadataManager, registered near
            // the end as a separate service.
            container.RegisterForScope<IManagerContract<Metadata, int>>(() =>
                    new ManagerBase<Metadata, int>(
                        container.GetInstance<IDataRepository<Metadata, int>>()));

            // FilterItem gets no validator or business logic, unlike Filter above, even though
            // both are int-keyed.
            container.RegisterForScope<IManagerContract<FilterItem, int>>(() =>
                    new ManagerBase<FilterItem, int>(
                        container.GetInstance<IDataRepository<FilterItem, int>>()));

            // This contract is separate from IPreferenceManager, which the membership registration
            // at the end passes into MembershipManager.
            container.RegisterForScope<IManagerContract<Preference, int>>(() =>
                    new ManagerBase<Preference, int>(
                        container.GetInstance<IDataRepository<Preference, int>>()));

            // The six ad hoc types starting here are all int-keyed and repository-only:
            // DefectAdHoc, AgileTaskAdHoc, RequirementAdHoc, TestAdHoc, TestSetAdHoc and
            // TestRunAdHoc. Each has a matching specialised ad hoc manager near the end.
            container.RegisterForScope<IManagerContract<DefectAdHoc, int>>(() =>
                new ManagerBase<DefectAdHoc, int>(
                    container.GetInstance<IDataRepository<DefectAdHoc, int>>()));

            container.RegisterForScope<IManagerContract<AgileTaskAdHoc, int>>(() =>
                new ManagerBase<AgileTaskAdHoc, int>(
                    container.GetInstance<IDataRepository<AgileTaskAdHoc, int>>()));

            container.RegisterForScope<IManagerContract<RequirementAdHoc, int>>(() =>
                new ManagerBase<RequirementAdHoc, int>(
                    container.GetInstance<IDataRepository<RequirementAdHoc, int>>()));

            container.RegisterForScope<IManagerContract<TestAdHoc, int>>(() =>
                new ManagerBase<TestAdHoc, int>(
                    container.GetInstance<IDataRepository<TestAdHoc, int>>()));

            container.RegisterForScope<IManagerContract<TestSetAdHoc, int>>(() =>
                new ManagerBase<TestSetAdHoc, int>(
                    container.GetInstance<IDataRepository<TestSetAdHoc, int>>()));

            container.RegisterForScope<IManagerContract<TestRunAdHoc, int>>(() =>
                new ManagerBase<TestRunAdHoc, int>(
                    container.GetInstance<IDataRepository<TestRunAdHoc, int>>()));
            // PersonLogin is int-keyed and repository-only. IPersonLoginManager near the end is
            // its specialised service.
            container.RegisterForScope<IManagerContract<PersonLogin, int>>(() =>
                new ManagerBase<PersonLogin, int>(
                    container.GetInstance<IDataRepository<PersonLogin, int>>()));

            // The five history types here are all Guid-keyed: BugsHistory, NotesHistory,
            // AttachmentsHistory, RequirementsHistory and CustomFieldValuesHistory. The
            // IHistoryManager<THistory, TEntity> forwards near the end pair them with int-keyed
            // entities: Defect, Note, FileAttachment, Requirement and CustomFieldValues.
            container.RegisterForScope<IManagerContract<BugsHistory, System.Guid>>(() =>
                new ManagerBase<BugsHistory, System.Guid>(
                    container.GetInstance<IDataRepository<BugsHistory, System.Guid>>()));

            // IntegrationLink and UserMapping are Guid-keyed like the integration managers above,
            // but get no validator or business logic.
            container.RegisterForScope<IManagerContract<IntegrationLink, System.Guid>>(() =>
                new ManagerBase<IntegrationLink, System.Guid>(
                    container.GetInstance<IDataRepository<IntegrationLink, System.Guid>>()));

            container.RegisterForScope<IManagerContract<UserMapping, System.Guid>>(() =>
                new ManagerBase<UserMapping, System.Guid>(
                    container.GetInstance<IDataRepository<UserMapping, System.Guid>>()));

            container.RegisterForScope<IManagerContract<NotesHistory, System.Guid>>(() =>
                new ManagerBase<NotesHistory, System.Guid>(
                    container.GetInstance<IDataRepository<NotesHistory, System.Guid>>()));

            container.RegisterForScope<IManagerContract<AttachmentsHistory, System.Guid>>(() =>
                new ManagerBase<AttachmentsHistory, System.Guid>(
                    container.GetInstance<IDataRepository<AttachmentsHistory, System.Guid>>()));

            // GalleryItemManager receives this plain GalleryItem contract as its first argument in
            // the hand-built registration near the end.
            container.RegisterForScope<IManagerContract<GalleryItem, int>>(() =>
                new ManagerBase<GalleryItem, int>(
                    container.GetInstance<IDataRepository<GalleryItem, int>>()));

            container.RegisterForScope<IManagerContract<DashboardPage, int>>(() =>
                new ManagerBase<DashboardPage, int>(
                    container.GetInstance<IDataRepository<DashboardPage, int>>()));

            // DbLog is int-keyed, whereas ConnectDbLog below is Guid-keyed. They are separate
            // types with separate repositories and specialised managers, IDbLogManager and
            // IConnectDbLogManager.
            container.RegisterForScope<IManagerContract<DbLog, int>>(() =>
                new ManagerBase<DbLog, int>(
                    container.GetInstance<IDataRepository<DbLog, int>>()));

            // ApiKey is Guid-keyed and repository-only. This method registers no specialised
            // ApiKey manager, so this contract is the only ApiKey service added here.
            container.RegisterForScope<IManagerContract<ApiKey, System.Guid>>(() =>
                new ManagerBase<ApiKey, System.Guid>(
                    container.GetInstance<IDataRepository<ApiKey, System.Guid>>()));

            container.RegisterForScope<IManagerContract<Sort, int>>(() =>
                new ManagerBase<Sort, int>(
                    container.GetInstance<IDataRepository<Sort, int>>()));

            container.RegisterForScope<IManagerContract<RequirementsHistory, System.Guid>>(() =>
                new ManagerBase<RequirementsHistory, System.Guid>(
                    container.GetInstance<IDataRepository<RequirementsHistory, System.Guid>>()));

            container.RegisterForScope<IManagerContract<CustomFieldValuesHistory, System.Guid>>(() =>
                new ManagerBase<CustomFieldValuesHistory, System.Guid>(
                    container.GetInstance<IDataRepository<CustomFieldValuesHistory, System.Guid>>()));

            container.RegisterForScope<IManagerContract<ConnectDbLog, System.Guid>>(() =>
                new ManagerBase<ConnectDbLog, System.Guid>(
                    container.GetInstance<IDataRepository<ConnectDbLog, System.Guid>>()));

            // CloudAddOn and AddOnConnect are Guid-keyed, and each has a specialised manager near
            // the end.
            container.RegisterForScope<IManagerContract<CloudAddOn, System.Guid>>(() =>
                new ManagerBase<CloudAddOn, System.Guid>(
                    container.GetInstance<IDataRepository<CloudAddOn, System.Guid>>()));

            container.RegisterForScope<IManagerContract<AddOnConnect, System.Guid>>(() =>
                new ManagerBase<AddOnConnect, System.Guid>(
                    container.GetInstance<IDataRepository<AddOnConnect, System.Guid>>()));

            container.RegisterForScope<IManagerContract<WorkflowNode, System.Guid>>(() =>
                new ManagerBase<WorkflowNode, System.Guid>(
                    container.GetInstance<IDataRepository<WorkflowNode, System.Guid>>()));

            // Company, SecurityGroup and PersonSecurityGroup are int-keyed and repository-only,
            // each with a specialised manager near the end.
            container.RegisterForScope<IManagerContract<Company, int>>(() =>
                new ManagerBase<Company, int>(
                    container.GetInstance<IDataRepository<Company, int>>()));

            container.RegisterForScope<IManagerContract<SecurityGroup, int>>(() =>
                new ManagerBase<SecurityGroup, int>(
                    container.GetInstance<IDataRepository<SecurityGroup, int>>()));

            container.RegisterForScope<IManagerContract<PersonSecurityGroup, int>>(() =>
                new ManagerBase<PersonSecurityGroup, int>(
                    container.GetInstance<IDataRepository<PersonSecurityGroup, int>>()));

            // PerfLogs, Bulletin, TitleForList and SharedChart follow the same repository-only,
            // int-keyed pattern. Each has its own specialised manager in the block after the
            // membership registration.
            container.RegisterForScope<IManagerContract<PerfLogs, int>>(() =>
                new ManagerBase<PerfLogs, int>(
                    container.GetInstance<IDataRepository<PerfLogs, int>>()));

            container.RegisterForScope<IManagerContract<Bulletin, int>>(() =>
                new ManagerBase<Bulletin, int>(
                    container.GetInstance<IDataRepository<Bulletin, int>>()));

            container.RegisterForScope<IManagerContract<TitleForList, int>>(() =>
                new ManagerBase<TitleForList, int>(
                    container.GetInstance<IDataRepository<TitleForList, int>>()));

            container.RegisterForScope<IManagerContract<SharedChart, int>>(() =>
                new ManagerBase<SharedChart, int>(
                    container.GetInstance<IDataRepository<SharedChart, int>>()));

            // The three report types are int-keyed and repository-only. Their specialised managers
            // near the end use plural names, such as ReportTestRunsByReleaseAndTestSetsManager,
            // while these entity types are singular.
            container.RegisterForScope<IManagerContract<ReportTestRunsByReleaseAndTestSet, int>>(() =>
                new ManagerBase<ReportTestRunsByReleaseAndTestSet, int>(
                    container.GetInstance<IDataRepository<ReportTestRunsByReleaseAndTestSet, int>>()));

            container.RegisterForScope<IManagerContract<ReportTestRunsByReleaseAndRequirement, int>>(() =>
                new ManagerBase<ReportTestRunsByReleaseAndRequirement, int>(
                    container.GetInstance<IDataRepository<ReportTestRunsByReleaseAndRequirement, int>>()));

            container.RegisterForScope<IManagerContract<ReportTestRunsByReleaseAndConfiguration, int>>(() =>
                new ManagerBase<ReportTestRunsByReleaseAndConfiguration, int>(
                    container.GetInstance<IDataRepository<ReportTestRunsByReleaseAndConfiguration, int>>()));


            // These specialised managers are resolved by SimpleInjector's constructor injection.
            // Each must have a single public constructor whose parameters are all registered.
            container.RegisterForScope<IPasswordHistoryManager, PasswordHistoryManager>();
            // RecentItemManager, TaskManager and ContactManager are auto-wired. Any
            // IManagerContract<T, TKey> parameter in their constructors must match a key type
            // registered above.
            container.RegisterForScope<IRecentItemManager, RecentItemManager>();
            container.RegisterForScope<ITaskManager, TaskManager>();
            container.RegisterForScope<IContactManager, ContactManager>();
            // The audit managers come in a plain and a New form. They are independent
            // registrations, so each can be resolved without the other.
            container.RegisterForScope<IFastEditAuditNewManager, FastEditAuditNewManager>();
            container.RegisterForScope<IAuditNewManager, AuditNewManager>();
            container.RegisterForScope<IColumnWorkflowManager, ColumnWorkflowManager>();
            container.RegisterForScope<IWorkflowManager, WorkflowManager>();
            container.RegisterForScope<IWorkHourManager, WorkHourManager>();

            // The FA registration below calls new CrViewManager with two arguments. Auto-wiring
            // this registration needs CrViewManager to have exactly one public constructor, so
            // that same constructor serves both.
            container.RegisterForScope<ICrViewManager, CrViewManager>();
            // ICrViewManagerFA and ICrViewManager both produce a CrViewManager, but the FA variant
            // wraps the plain CrView manager in AppCodeFilteringManager first. Code that needs the
            // filtered results must ask for ICrViewManagerFA; ICrViewManager gets the unfiltered
            // contract.
            container.RegisterForScope<ICrViewManagerFA>(() =>
                new CrViewManager(
                        new AppCodeFilteringManager<CrView, int>(
                            container.GetInstance<IManagerContract<CrView, int>>(),
                            container.GetInstance<IGlobalSettingsProvider>()),
                    container.GetInstance<ICrViewItemRepository>()));
            container.RegisterForScope<ICustomFieldManager, CustomFieldManager>();
            container.RegisterForScope<ICustomFieldValuesManager, CustomFieldValuesManager>();
            // The `as` cast yields null if CustomFieldValuesManager stops implementing
            // IDeletedItemsContract<CustomFieldValues, int>. SimpleInjector then throws when this
            // delegate returns null, rather than handing out null. Resolving through
            // ICustomFieldValuesManager means that whatever lifestyle that registration uses also
            // decides which instance is shared here.
            container.RegisterForScope<IDeletedItemsContract<CustomFieldValues, int>>(() => container.GetInstance<ICustomFieldValuesManager>() as IDeletedItemsContract<CustomFieldValues, int> ); 


            container.RegisterForScope<IDefectManager, DefectManager>();
            // IDeptManager is also passed into MembershipManager below, so a change to this
            // registration affects the membership service too.
            container.RegisterForScope<IDeptManager, DeptManager>();
            // Deleted-item handling for defects goes through the same DefectManager registration.
            // The cast must keep matching the manager's interfaces, or resolution fails at
            // runtime.
            container.RegisterForScope<IDeletedItemsContract<Defect, int>>(() => container.GetInstance<IDefectManager>() as IDeletedItemsContract<Defect, int>);
            
            container.RegisterForScope<IMetadataManager, MetadataManager>();
            container.RegisterForScope<IFilterManager, FilterManager>();
            container.RegisterForScope<IFolderManager, FolderManager>();
            container.RegisterForScope<IPersonManager, PersonManager>();
            container.RegisterForScope<IDeptPersonManager, DeptPersonManager>();
            container.RegisterForScope<IValidationManager, ValidationManager>();
            // IPreferenceManager is likewise one of MembershipManager's constructor arguments,
            // resolved through this registration.
            container.RegisterForScope<IPreferenceManager, PreferenceManager>();
            container.RegisterForScope<IDefectAdHocManager, DefectAdHocManager>();
            container.RegisterForScope<IProjectManager, ProjectManager>();
            container.RegisterForScope<IProjectPlanManager, ProjectPlanManager>();
            container.RegisterForScope<ITestScheduleManager, TestScheduleManager>();
            container.RegisterForScope<IReleaseManager, ReleaseManager>();

            container.RegisterForScope<IAgileTaskAdHocManager, AgileTaskAdHocManager>();
            container.RegisterForScope<IRequirementAdHocManager, RequirementAdHocManager>();
            container.RegisterForScope<ITestAdHocManager, TestAdHocManager>();
            container.RegisterForScope<ITestSetAdHocManager, TestSetAdHocManager>();
            container.RegisterForScope<IPersonLoginManager, PersonLoginManager>();
            container.RegisterForScope<ITestStepManager, TestStepManager>();
            container.RegisterForScope<IRequirementManager, RequirementManager>();
            // Same deleted-items forwarding as for defects: RequirementManager must implement
            // IDeletedItemsContract<Requirement, int>, or resolving this contract fails.
            container.RegisterForScope<IDeletedItemsContract<Requirement, int>>(() => container.GetInstance<IRequirementManager>() as IDeletedItemsContract<Requirement, int>);
            container.RegisterForScope<IAuditManager, AuditManager>();
            container.RegisterForScope<ISyncItemManager, SyncItemManager>();
            container.RegisterForScope<IFastEditAuditManager, FastEditAuditManager>();
            container.RegisterForScope<IBugsHistoryManager, BugsHistoryManager>();
            // The generic history contract forwards to IBugsHistoryManager, so both names reach
            // the same registration. No cast is written here, so the compiler already checks the
            // type.
            container.RegisterForScope<IHistoryManager<BugsHistory, Defect>>(() => container.GetInstance<IBugsHistoryManager>());

            // Several of these integration-side managers have Guid-keyed contracts above. Any
            // IManagerContract parameter of theirs must use System.Guid, not int, or resolution
            // finds no registration.
            container.RegisterForScope<IIntegrationLinkManager, IntegrationLinkManager>();
            container.RegisterForScope<IFieldLookupItemManager, FieldLookupItemManager>();
            container.RegisterForScope<IMappingItemManager, MappingItemManager>();
            container.RegisterForScope<IConnectManager, ConnectManager>();
            container.RegisterForScope<IUserMappingManager, UserMappingManager>();

            container.RegisterForScope<INotesManager, NotesManager>();
            // Notes and attachments expose their deleted-items contracts through their own
            // managers. The same rule applies: a failed `as` cast becomes a resolution error, not
            // a null.
            container.RegisterForScope<IDeletedItemsContract<Note, int>>(() => container.GetInstance<INotesManager>() as IDeletedItemsContract<Note, int>);
            container.RegisterForScope<IAttachmentManager, AttachmentManager>();
            // Attachments follow the same pattern as notes: a specialised manager, a deleted-items
            // contract that forwards to it, and a history contract that forwards to
            // IAttachmentsHistoryManager.
            container.RegisterForScope<IDeletedItemsContract<FileAttachment, int>>(() => container.GetInstance<IAttachmentManager>() as IDeletedItemsContract<FileAttachment, int>);
            container.RegisterForScope<INotesHistoryManager, NotesHistoryManager>();
            container.RegisterForScope<IHistoryManager<NotesHistory, Note>>(() => container.GetInstance<INotesHistoryManager>());
            container.RegisterForScope<IMappingManager, MappingManager>();
            container.RegisterForScope<IAttachmentsHistoryManager, AttachmentsHistoryManager>();
            // Attachment history is paired with FileAttachment, so the generic contract to ask for
            // is IHistoryManager<AttachmentsHistory, FileAttachment>.
            container.RegisterForScope<IHistoryManager<AttachmentsHistory, FileAttachment>>(() => container.GetInstance<IAttachmentsHistoryManager>());

            // GalleryItemManager is built explicitly, so its constructor parameters must match
            // this list and its order. Each argument must be registered; IFilterManager and
            // IGlobalSettingsProvider are among them.
            container.RegisterForScope<IGalleryItemManager>(() =>
                new GalleryItemManager(
                    container.GetInstance<IManagerContract<GalleryItem, int>>(),
                    container.GetInstance<IGlobalSettingsProvider>(),
                    container.GetInstance<ICustomSQLRepository>(),
                    container.GetInstance< IDateTokenConverter>(),
                    container.GetInstance<ILorbevelRequestContext>(),
                    container.GetInstance<IFilterManager>()));


            container.RegisterForScope<IDashboardPageManager, DashboardPageManager>();

            container.RegisterForScope<ITestRunItemManager, TestRunItemManager>();
            container.RegisterForScope<ITestRunResultManager, TestRunResultManager>();
            container.RegisterForScope<ISecuredAutomationManager, AutomationManager>();
            // Both IAutomationManager and ISecuredAutomationManager end up at AutomationManager
            // through the secured registration. There is no separate unsecured registration of
            // AutomationManager.
            container.RegisterForScope<IAutomationManager>(() => container.GetInstance<ISecuredAutomationManager>());
            // ITestManager, ITestSetManager and ITestRunManager are auto-wired, and each has a
            // four-part IManagerContract above for the same entity.
            container.RegisterForScope<ITestManager, TestManager>();
            container.RegisterForScope<ITestSetManager, TestSetManager>();
            container.RegisterForScope<ITestRunManager, TestRunManager>();
            container.RegisterForScope<ITestRunAdHocManager, TestRunAdHocManager>();
            container.RegisterForScope<ITestHostManager, TestHostManager>();
            // ILinkedItemManager, IListManagerEntityManager, IListManager and ICurrentListManager
            // are four separate services. ICurrentListManager has no IManagerContract of its own
            // in this method.
            container.RegisterForScope<ILinkedItemManager, LinkedItemManager>();
            container.RegisterForScope<IListManagerEntityManager, ListManagerEntityManager>();
            container.RegisterForScope<IListManager, ListManager>();
            container.RegisterForScope<ICurrentListManager, CurrentListManager>();
            container.RegisterForScope<IDbLogManager, DbLogManager>();
            container.RegisterForScope<ISsoSettingsManager, SsoSettingsManager>();

            container.RegisterForScope<IRequirementsHistoryManager, RequirementsHistoryManager>();
            // Forwards the generic requirement-history contract to IRequirementsHistoryManager.
            container.RegisterForScope<IHistoryManager<RequirementsHistory, Requirement>>(() => container.GetInstance<IRequirementsHistoryManager>());
            container.RegisterForScope<IDbQueueManager, DbQueueManager>();
            container.RegisterForScope<IConnectDbLogManager, ConnectDbLogManager>();
            container.RegisterForScope<ICloudAddOnManager, CloudAddOnManager>();
            container.RegisterForScope<IAddOnConnectManager, AddOnConnectManager>();
            container.RegisterForScope<ISortManager, SortManager>();
            container.RegisterForScope<IComboboxManager, ComboboxManager>();

            container.RegisterForScope<IWorkflowNodeManager, WorkflowNodeManager>();
            container.RegisterForScope<IGridManager, GridManager>();
            container.RegisterForScope<ICompanyManager, CompanyManager>();
            container.RegisterForScope<ISecurityGroupManager, SecurityGroupManager>();
            container.RegisterForScope<IPersonSecurityGroupManager, PersonSecurityGroupManager>();
            container.RegisterForScope<IRecoveryTicketManager, RecoveryTicketManager>();
            container.RegisterForScope<ITestVersionManager, TestVersionManager>();
            container.RegisterForScope<ITestStepVersionManager, TestStepVersionManager>();
            container.RegisterForScope<ITestSetItemManager, TestSetItemManager>();
            container.RegisterForScope<ITestConfigurationManager, TestConfigurationManager>();
            container.RegisterForScope<ITestTokenManager, TestTokenManager>();

            // The interface name is used exactly as declared. The generic history contract below
            // forwards to it, so renaming one requires updating the other.
            container.RegisterForScope<ICustomFiledValuesHistoryManager, CustomFieldValuesHistoryManager>();
            container.RegisterForScope<IGroupByFieldManager, GroupByFieldManager>();
            container.RegisterForScope<IHistoryManager<CustomFieldValuesHistory, CustomFieldValues>>(() => container.GetInstance<ICustomFiledValuesHistoryManager>());
            container.RegisterForScope<IStorageManager, StorageManager>();
            container.RegisterForScope<IExploratoryTestManager, ExploratoryTestManager>();
            container.RegisterForScope<IExploratoryTestStepManager, ExploratoryTestStepManager>();
            container.RegisterForScope<ICBTParametersManager, CBTParametersManager>();
            container.RegisterForScope<IIntegrationManager, IntegrationManager>();
            container.RegisterForScope<IIntegrationTypeManager, IntegrationTypeManager>();
            container.RegisterForScope<IIntegrationAuditManager, IntegrationAuditManager>();
            container.RegisterForScope<IAppSettingManager, AppSettingManager>();
            container.RegisterForScope<IAlertManager, AlertManager>();

            // MembershipManager is reachable only through CachedMembershipManager. Every
            // IMembershipManager consumer goes through the ICacheClient-backed layer, and the
            // inner manager is never registered on its own. IPersonPrivsRepository is resolved
            // twice, once for the inner manager and once for the cache wrapper. Whether both get
            // the same instance depends on that repository's registered lifestyle. The inner
            // manager's constructor parameters must stay in this order, since they are passed by
            // position.
            container.RegisterForScope<IMembershipManager>(
                () => new CachedMembershipManager(
                    new MembershipManager(
                        container.GetInstance<IPersonRepository>(),
                        container.GetInstance<IPersonPrivsRepository>(),
                        container.GetInstance<IEncryptStrategy>(),
                        container.GetInstance<IProjectRepository>(),
                        container.GetInstance<ITableTestHostRepository>(),
                        container.GetInstance<IPreferenceManager>(),
                        container.GetInstance<IActiveDirectoryAuthProvider>(),
                        container.GetInstance<IDeptManager>(),
                        container.GetInstance<IPasswordHistoryManager>(),
                        container.GetInstance<IGlobalPasswordProvider>(),
                        container.GetInstance<IAddNewUserHelper>()),
                    container.GetInstance<ICacheClient>(),
                    container.GetInstance<IPersonPrivsRepository>(),
                    container.GetInstance<IGlobalSettingsProvider>()
                )
            );

            // The managers in this block are auto-wired by constructor. PerfLogs, Bulletin,
            // TitleForList and SharedChart have only repository-backed contracts above, with no
            // validator or business logic.
            container.RegisterForScope<ISysInfoManager, SysInfoManager>();
            container.RegisterForScope<IPerfLogsManager, PerfLogsManager>();
            container.RegisterForScope<IBulletinManager, BulletinManager>();
            container.RegisterForScope<ITitleForListManager, TitleForListManager>();
            container.RegisterForScope<ISharedChartManager, SharedChartManager>();
            container.RegisterForScope<ISharedReportManager, SharedReportManager>();
            container.RegisterForScope<IEmailTemplateManager, EmailTemplateManager>();
            // Interfaces and classes are paired here by name. For the configuration report, the
            // interface is singular and the class plural, so both spellings must be kept as
            // written.
            container.RegisterForScope<IReportTestRunsByReleaseAndTestSetsManager, ReportTestRunsByReleaseAndTestSetsManager>();
            container.RegisterForScope<IReportTestRunsByReleaseAndRequirementsManager, ReportTestRunsByReleaseAndRequirementsManager>();
            container.RegisterForScope<IReportTestRunsByReleaseAndConfigurationManager, ReportTestRunsByReleaseAndConfigurationsManager>();
            container.RegisterForScope<IEmailAlertManager, EmailAlertManager>();
            container.RegisterForScope<IListAlertManager, ListAlertManager>();

            // These last two are auto-wired like the block above. A new specialised manager needs
            // one more RegisterForScope line here, plus an IManagerContract above if its
            // constructor asks for one.
            container.RegisterForScope<IListCustomFieldManager, ListCustomFieldManager>();
            container.RegisterForScope<IEntityLinkedToTestManager, EntityLinkedToTestManager>();

        }
    }
}
