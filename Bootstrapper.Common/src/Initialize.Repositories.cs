/*
 * Wires the data-access layer into a SimpleInjector container through one method, Repositories. It
 * registers a singleton domain mapper, a connection provider and a long list of repository
 * interfaces with their implementation classes. Most entity repositories get two registrations:
 * one under their own interface, and one under the generic IDataRepository<TEntity, TKey>. The
 * second is a lambda that resolves the first, so both service types lead to the object built for
 * the specific interface. Because each lambda calls container.GetInstance only when it runs, a
 * forwarder can name an interface that is mapped further down, as Defect, Folder, Release and
 * PerfLogs do. SimpleInjector locks a container once it starts resolving, so this method has to
 * run at startup, before the first GetInstance call.
 */
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Common.Domain.Views;
using ZALNETIA.Common.Domain.Views.Report;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository;
using ZALNETIA.Core.Repository.Mapping;
using ZALNETIA.Core.Repository.Repositories;
using ZALNETIA.Core.Repository.SpecialRepositories;
using SimpleInjector;

namespace Bootstrapper.Common
{
    public static partial class Initialize
    {

        /// <summary>
        /// Only adds registrations to the container passed in and returns nothing. Each forwarding
        /// lambda calls GetInstance when its factory is invoked, not when it is registered. A
        /// missing target interface or a mismatched constructor dependency therefore surfaces when
        /// that service is resolved, not inside this method.
        /// </summary>
        public static void Repositories(Container container)
        {
            // RegisterSingleton makes the container build one DomainMapper and hand that same
            // object to every consumer in every scope. That includes the PersonRepository factory
            // below. Any state the mapper keeps is therefore shared by all requests and threads
            // that resolve it.
            container.RegisterSingleton<IDomainMapper, DomainMapper>();

            // Registered through RegisterForScope, unlike the mapper. The PersonRepository factory
            // below asks for IConnectionProvider twice, once for the repository and once for its
            // relation helper. Whether those two calls return one object is decided by the
            // lifestyle RegisterForScope applies.
            container.RegisterForScope<IConnectionProvider, ConnectionProvider>();

            // The paired pattern starts here. The first call maps ICustomFieldValuesRepository to
            // its class, and the second exposes that registration under
            // IDataRepository<CustomFieldValues, int>. To replace the implementation, change only
            // the first line; generic consumers follow automatically.
            container.RegisterForScope<ICustomFieldValuesRepository, CustomFieldValuesRepository>();
            // The lambda does not construct CustomFieldValuesRepository itself. It delegates to
            // the interface registration above, so constructor dependencies and lifestyle are
            // decided in one place. For this to compile, ICustomFieldValuesRepository must be
            // implicitly convertible to IDataRepository<CustomFieldValues, int>, because the
            // lambda's return value is used as that type.
            container.RegisterForScope<IDataRepository<CustomFieldValues, int>>(() => container.GetInstance<ICustomFieldValuesRepository>());

            // CrView and CrViewItem follow the same pairing. The entity type and the int key in
            // the generic service must match the types the repository interface actually
            // implements, or the lambda will not compile.
            container.RegisterForScope<ICrViewRepository, CrViewRepository>();
            container.RegisterForScope<IDataRepository<CrView, int>>(() => container.GetInstance<ICrViewRepository>());

            container.RegisterForScope<ICrViewItemRepository, CrViewItemRepository>();
            container.RegisterForScope<IDataRepository<CrViewItem, int>>(() => container.GetInstance<ICrViewItemRepository>());

            // Defect and Requirement get only their generic forwarders here; IDefectRepository and
            // IRequirementRepository are mapped to classes near the end of the method. This works
            // because the lambda body runs at resolve time, when both interfaces are registered.
            // Deleting those later lines would make these forwarders fail when resolved, not here.
            container.RegisterForScope<IDataRepository<Defect, int>>(() => container.GetInstance<IDefectRepository>());
            container.RegisterForScope<IDataRepository<Requirement, int>>(() => container.GetInstance<IRequirementRepository>());

            container.RegisterForScope<IMetadataRepository, MetadataRepository>();
            container.RegisterForScope<IDataRepository<Metadata, int>>(() => container.GetInstance<IMetadataRepository>());

            container.RegisterForScope<IFilterRepository, FilterRepository>();
            container.RegisterForScope<IDataRepository<Filter, int>>(() => container.GetInstance<IFilterRepository>());

            // IDataRepository<Folder, int> forwards to IFolderRepository, whose class mapping
            // appears with the test registrations further down.
            container.RegisterForScope<IDataRepository<Folder, int>>(() => container.GetInstance<IFolderRepository>());

            container.RegisterForScope<IFastEditAuditRepository, FastEditAuditRepository>();
            container.RegisterForScope<IDataRepository<FastEditAudit, int>>(() => container.GetInstance<IFastEditAuditRepository>());

            container.RegisterForScope<IDeptRepository, DeptRepository>();
            container.RegisterForScope<IDataRepository<Dept, int>>(() => container.GetInstance<IDeptRepository>());

            // DeptApp is int-keyed like Dept above, so both are requested as IDataRepository<…,
            // int>.
            container.RegisterForScope<IDeptAppRepository, DeptAppRepository>();
            container.RegisterForScope<IDataRepository<DeptApp, int>>(() => container.GetInstance<IDeptAppRepository>());

            // IProductRepository has no generic IDataRepository counterpart in this method, so it
            // can be injected only by its own interface.
            container.RegisterForScope<IProductRepository, ProductRepository>();

            container.RegisterForScope<IFilterItemRepository, FilterItemRepository>();
            container.RegisterForScope<IDataRepository<FilterItem, int>>(() => container.GetInstance<IFilterItemRepository>());

            // PersonRepository is built by hand because one constructor argument is a
            // HasRelationWithMappingBase closed over Dept, ViewDept and TablePersonDept, with two
            // selector lambdas the container cannot supply. The selectors pick UserId, then
            // DeptId, off TablePersonDept rows; swapping them would hand the constructor the
            // columns in the other order. Arguments are positional: connection provider, mapper,
            // relation helper, then IQacRepositoryCache. Each run of this delegate creates a new
            // PersonRepository and a new relation helper with `new`.
            container.RegisterForScope<IPersonRepository>(() => new PersonRepository(
                container.GetInstance<IConnectionProvider>(),
                container.GetInstance<IDomainMapper>(),
                new HasRelationWithMappingBase<Dept, ZALNETIA.Core.Repository.Entity.DbModels.ViewDept, ZALNETIA.Core.Repository.Entity.DbModels.TablePersonDept>(
                    container.GetInstance<IConnectionProvider>(),
                    container.GetInstance<IDomainMapper>(),
                    pd => pd.UserId,
                    pd => pd.DeptId),
                container.GetInstance<IQacRepositoryCache>()));

            // Person's forwarder points at IPersonRepository, so generic consumers receive the
            // hand-built instance above, with the Dept relation helper already attached.
            container.RegisterForScope<IDataRepository<Person, int>>(() => container.GetInstance<IPersonRepository>());

            container.RegisterForScope<IDeptPersonRepository, DeptPersonRepository>();
            container.RegisterForScope<IDataRepository<DeptPerson, int>>(() => container.GetInstance<IDeptPersonRepository>());

            container.RegisterForScope<IValidationRepository, ValidationRepository>();
            container.RegisterForScope<IDataRepository<Validation, int>>(() => container.GetInstance<IValidationRepository>());

            container.RegisterForScope<IQuickFormRepository, QuickFormRepository>();
            container.RegisterForScope<IDataRepository<QuickForm, int>>(() => container.GetInstance<IQuickFormRepository>());

            container.RegisterForScope<IPreferenceRepository, PreferenceRepository>();
            container.RegisterForScope<IDataRepository<Preference, int>>(() => container.GetInstance<IPreferenceRepository>());

            container.RegisterForScope<IDefectAdHocRepository, DefectAdHocRepository>();
            container.RegisterForScope<IDataRepository<DefectAdHoc, int>>(() => container.GetInstance<IDefectAdHocRepository>());

            // Project and ProjectPlan are separate int-keyed services. Each forwarder resolves
            // only its own interface, so the two never share an implementation through these
            // registrations.
            container.RegisterForScope<IProjectRepository, ProjectRepository>();
            container.RegisterForScope<IDataRepository<Project, int>>(() => container.GetInstance<IProjectRepository>());

            container.RegisterForScope<IProjectPlanRepository, ProjectPlanRepository>();
            container.RegisterForScope<IDataRepository<ProjectPlan, int>>(() => container.GetInstance<IProjectPlanRepository>());

            container.RegisterForScope<ITestScheduleRepository, TestScheduleRepository>();
            container.RegisterForScope<IDataRepository<TestSchedule, int>>(() => container.GetInstance<ITestScheduleRepository>());

            container.RegisterForScope<IDataRepository<Release, int>>(() => container.GetInstance<IReleaseRepository>());
            // This is the only registration of the non-generic IDataRepository in this method, and
            // it resolves to IReleaseStatRepository, which is mapped to ReleaseStatRepository
            // further down. Any constructor asking for plain IDataRepository gets the release-stat
            // repository, not a choice among the entity repositories.
            container.RegisterForScope<IDataRepository>(() => container.GetInstance<IReleaseStatRepository>());

            container.RegisterForScope<IAgileTaskRepository, AgileTaskRepository>();
            // The generic entity here is AgileTaskAdHoc while the interface is
            // IAgileTaskRepository. Consumers must ask by the entity type in IDataRepository, not
            // by the interface name.
            container.RegisterForScope<IDataRepository<AgileTaskAdHoc, int>>(() => container.GetInstance<IAgileTaskRepository>());

            container.RegisterForScope<IRequirementAdHocRepository, RequirementAdHocRepository>();
            container.RegisterForScope<IDataRepository<RequirementAdHoc, int>>(() => container.GetInstance<IRequirementAdHocRepository>());

            container.RegisterForScope<ITestAdHocRepository, TestAdHocRepository>();
            container.RegisterForScope<IDataRepository<TestAdHoc, int>>(() => container.GetInstance<ITestAdHocRepository>());

            container.RegisterForScope<ITestSetAdHocRepository, TestSetAdHocRepository>();
            container.RegisterForScope<IDataRepository<TestSetAdHoc, int>>(() => container.GetInstance<ITestSetAdHocRepository>());

            // TestHost's forwarder targets ITestHostRepository, which is registered with the
            // test-run group below. ITableTestHostRepository further down is a separate service
            // with no generic alias.
            container.RegisterForScope<IDataRepository<TestHost, int>>(() => container.GetInstance<ITestHostRepository>());

            container.RegisterForScope<IPersonPrivsRepository, PersonPrivsRepository>();
            container.RegisterForScope<IDataRepository<PersonPrivs, int>>(() => container.GetInstance<IPersonPrivsRepository>());

            container.RegisterForScope<IPersonLoginRepository, PersonLoginRepository>();
            container.RegisterForScope<IDataRepository<PersonLogin, int>>(() => container.GetInstance<IPersonLoginRepository>());
            // From here through ISyncItemRepository, several repositories and helpers are
            // registered only under their own interfaces, with no IDataRepository alias. They are
            // reachable only by their specific type.
            container.RegisterForScope<IPersonDeptRepository, PersonDeptRepository>();
            container.RegisterForScope<IPersonCurrProjRepository, PersonCurrProjRepository>();
            container.RegisterForScope<ITestsForResumeRepository, TestsForResumeRepository>();
            container.RegisterForScope<ITestHostRunsRepository, TestHostRunsRepository>();

            // ISessionDataHelper goes through the same RegisterForScope call as the repositories,
            // so it follows whatever lifestyle that extension gives them.
            container.RegisterForScope<ISessionDataHelper, SessionDataHelper>();
            container.RegisterForScope<ICustomSQLRepository, CustomSQLRepository>();
            container.RegisterForScope<IAuditRepository, AuditRepository>();

            container.RegisterForScope<ISyncItemRepository, SyncItemRepository>();

            container.RegisterForScope<IBugsHistoryRepository, BugsHistoryRepository>();
            // Many history and connector entities from here on use System.Guid keys instead of
            // int. The key is part of the closed generic service type:
            // IDataRepository<BugsHistory, System.Guid> and IDataRepository<BugsHistory, int> are
            // different services, and only the Guid one is registered.
            container.RegisterForScope<IDataRepository<BugsHistory, System.Guid>>(() => container.GetInstance<IBugsHistoryRepository>());

            container.RegisterForScope<IIntegrationLinkRepository, IntegrationLinkRepository>();
            container.RegisterForScope<IDataRepository<IntegrationLink, System.Guid>>(() => container.GetInstance<IIntegrationLinkRepository>());

            container.RegisterForScope<IFieldLookupItemRepository, FieldLookupItemRepository>();
            container.RegisterForScope<IDataRepository<FieldLookupItem, System.Guid>>(() => container.GetInstance<IFieldLookupItemRepository>());

            container.RegisterForScope<IMappingItemRepository, MappingItemRepository>();
            container.RegisterForScope<IDataRepository<MappingItem, System.Guid>>(() => container.GetInstance<IMappingItemRepository>());

            container.RegisterForScope<IUserMappingRepository, UserMappingRepository>();
            container.RegisterForScope<IDataRepository<UserMapping, System.Guid>>(() => container.GetInstance<IUserMappingRepository>());

            container.RegisterForScope<IConnectRepository, ConnectRepository>();
            container.RegisterForScope<IDataRepository<Connect, System.Guid>>(() => container.GetInstance<IConnectRepository>());

            container.RegisterForScope<ICustomFieldRepository, CustomFieldRepository>();
            container.RegisterForScope<IDataRepository<CustomField, int>>(() => container.GetInstance<ICustomFieldRepository>());

            // The deleted-item repositories are registered only by interface; none of them gets an
            // IDataRepository alias.
            container.RegisterForScope<IDeletedDefectsRepository, DeletedDefectsRepository>();
            container.RegisterForScope<IDeletedNotesRepository, DeletedNotesRepository>();
            container.RegisterForScope<IDeletedAttachmentsRepository, DeletedAttachmentsRepository>();
            container.RegisterForScope<IDeletedRequirementsRepository, DeletedRequirementsRepository>();
            container.RegisterForScope<IDeletedCustomFieldValuesRepository, DeletedCustomFieldValuesRepository>();

            container.RegisterForScope<INotesHistoryRepository, NotesHistoryRepository>();
            container.RegisterForScope<IDataRepository<NotesHistory, System.Guid>>(() => container.GetInstance<INotesHistoryRepository>());

            container.RegisterForScope<IMappingRepository, MappingRepository>();
            container.RegisterForScope<IDataRepository<Mapping, System.Guid>>(() => container.GetInstance<IMappingRepository>());

            container.RegisterForScope<IAttachmentsHistoryRepository, AttachmentsHistoryRepository>();
            container.RegisterForScope<IDataRepository<AttachmentsHistory, System.Guid>>(() => container.GetInstance<IAttachmentsHistoryRepository>());

            // IRecoveryTicketRepository, like IDashboardPageItemRepository a few lines below, has
            // no generic alias.
            container.RegisterForScope<IRecoveryTicketRepository, RecoveryTicketRepository>();

            container.RegisterForScope<IDashboardPageRepository, DashboardPageRepository>();
            container.RegisterForScope<IDataRepository<DashboardPage, int>>(() => container.GetInstance<IDashboardPageRepository>());

            container.RegisterForScope<IDashboardPageItemRepository, DashboardPageItemRepository>();

            // The interface name is plural (ISsoSettingsRepository), but the generic entity is the
            // singular SsoSetting. Request IDataRepository<SsoSetting, int>.
            container.RegisterForScope<ISsoSettingsRepository, SsoSettingsRepository>();
            container.RegisterForScope<IDataRepository<SsoSetting, int>>(() => container.GetInstance<ISsoSettingsRepository>());

            container.RegisterForScope<IGalleryItemRepository, GalleryItemRepository>();
            container.RegisterForScope<IDataRepository<GalleryItem, int>>(() => container.GetInstance<IGalleryItemRepository>());

            container.RegisterForScope<ITestRunResultRepository, TestRunResultRepository>();
            container.RegisterForScope<IDataRepository<TestRunResult, int>>(() => container.GetInstance<ITestRunResultRepository>());

            container.RegisterForScope<IAutomationRepository, AutomationRepository>();
            container.RegisterForScope<IDataRepository<Automation, int>>(() => container.GetInstance<IAutomationRepository>());

            container.RegisterForScope<ILinkedItemRepository, LinkedItemRepository>();
            container.RegisterForScope<IDataRepository<LinkedItem, int>>(() => container.GetInstance<ILinkedItemRepository>());

            container.RegisterForScope<IListManagerRepository, ListManagerRepository>();
            // The generic entity for the list manager is ListManagerEntity, not a type named after
            // the interface.
            container.RegisterForScope<IDataRepository<ListManagerEntity, int>>(() => container.GetInstance<IListManagerRepository>());

            container.RegisterForScope<IListRepository, ListRepository>();
            container.RegisterForScope<IDataRepository<List, int>>(() => container.GetInstance<IListRepository>());

            // IDbLogRepository maps to DbLogsRepository, so the class name differs from the
            // interface name by its plural form.
            container.RegisterForScope<IDbLogRepository, DbLogsRepository>();
            container.RegisterForScope<IDataRepository<DbLog, int>>(() => container.GetInstance<IDbLogRepository>());

            container.RegisterForScope<IApiKeyRepository, ApiKeyRepository>();
            // ApiKey is Guid-keyed, unlike the int-keyed entities around it, so consumers must
            // request IDataRepository<ApiKey, System.Guid>.
            container.RegisterForScope<IDataRepository<ApiKey, System.Guid>>(() => container.GetInstance<IApiKeyRepository>());
            
            container.RegisterForScope<IRequirementsHistoryRepository, RequirementsHistoryRepository>();
            container.RegisterForScope<IDataRepository<RequirementsHistory, System.Guid>>(() => container.GetInstance<IRequirementsHistoryRepository>());

            container.RegisterForScope<ICustomFieldValuesHistoryRepository, CustomFieldValuesHistoryRepository>();
            container.RegisterForScope<IDataRepository<CustomFieldValuesHistory, System.Guid>>(() => container.GetInstance<ICustomFieldValuesHistoryRepository>());

            container.RegisterForScope<IDbQueueRepository, DbQueueRepository>();

            container.RegisterForScope<IConnectDbLogRepository, ConnectDbLogRepository>();
            container.RegisterForScope<IDataRepository<ConnectDbLog, System.Guid>>(() => container.GetInstance<IConnectDbLogRepository>());
            // CloudAddOn, like ConnectDbLog above and AddOnConnect below, is Guid-keyed.
            container.RegisterForScope<ICloudAddOnRepository, CloudAddOnRepository>();
            container.RegisterForScope<IDataRepository<CloudAddOn, System.Guid>>(() => container.GetInstance<ICloudAddOnRepository>());

            container.RegisterForScope<IAddOnConnectRepository, AddOnConnectRepository>();
            container.RegisterForScope<IDataRepository<AddOnConnect, System.Guid>>(() => container.GetInstance<IAddOnConnectRepository>());

            container.RegisterForScope<ISortRepository, SortRepository>();
            container.RegisterForScope<IDataRepository<Sort, int>>(() => container.GetInstance<ISortRepository>());

            container.RegisterForScope<IWorkflowNodeRepository, WorkflowNodeRepository>();
            // WorkflowNode is Guid-keyed while Workflow in the next pair is int-keyed. Each must
            // be requested with its own key type.
            container.RegisterForScope<IDataRepository<WorkflowNode, System.Guid>>(() => container.GetInstance<IWorkflowNodeRepository>());

            container.RegisterForScope<IWorkflowRepository, WorkflowRepository>();
            container.RegisterForScope<IDataRepository<Workflow, int>>(() => container.GetInstance<IWorkflowRepository>());
            
            container.RegisterForScope<IWorkHourRepository, WorkHourRepository>();
            container.RegisterForScope<IDataRepository<WorkHour, int>>(() => container.GetInstance<IWorkHourRepository>());

            container.RegisterForScope<IColumnWorkflowRepository, ColumnWorkflowRepository>();
            container.RegisterForScope<IDataRepository<ColumnWorkflow, int>>(() => container.GetInstance<IColumnWorkflowRepository>());

            container.RegisterForScope<ITestSetItemRepository, TestSetItemRepository>();

            container.RegisterForScope<ITestRunsReadyForHostRepository, TestRunsReadyForHostRepository>();

            container.RegisterForScope<ICompanyRepository, CompanyRepository>();
            container.RegisterForScope<IDataRepository<Company, int>>(() => container.GetInstance<ICompanyRepository>());

            container.RegisterForScope<ISecurityGroupRepository, SecurityGroupRepository>();
            container.RegisterForScope<IDataRepository<SecurityGroup, int>>(() => container.GetInstance<ISecurityGroupRepository>());

            container.RegisterForScope<ISecurityGroupPrivRepository, SecurityGroupPrivRepository>();
            container.RegisterForScope<IDataRepository<SecurityGroupPriv, int>>(() => container.GetInstance<ISecurityGroupPrivRepository>());

            container.RegisterForScope<IPersonSecurityGroupRepository, PersonSecurityGroupRepository>();
            container.RegisterForScope<IDataRepository<PersonSecurityGroup, int>>(() => container.GetInstance<IPersonSecurityGroupRepository>());

            container.RegisterForScope<ITestVersionRepository, TestVersionRepository>();
            container.RegisterForScope<IDataRepository<TestVersion, int>>(() => container.GetInstance<ITestVersionRepository>());

            container.RegisterForScope<ITestStepVersionRepository, TestStepVersionRepository>();
            container.RegisterForScope<IDataRepository<TestStepVersion, int>>(() => container.GetInstance<ITestStepVersionRepository>());

            container.RegisterForScope<ITestConfigurationRepository, TestConfigurationRepository>();
            container.RegisterForScope<IDataRepository<TestConfiguration, int>>(() => container.GetInstance<ITestConfigurationRepository>());

            // Each report view repository gets an int-keyed generic alias on the line after its
            // interface registration. A new view added to this group should keep that pairing.
            container.RegisterForScope<IViewFunctionalSpecStatsByReleaseRepository, ViewFunctionalSpecStatsByReleaseRepository>();
            container.RegisterForScope<IDataRepository<ViewFunctionalSpecStatsByRelease, int>>(() => container.GetInstance<IViewFunctionalSpecStatsByReleaseRepository>());
            container.RegisterForScope<IViewTestStatsByReleaseRepository, ViewTestStatsByReleaseRepository>();
            container.RegisterForScope<IDataRepository<ViewTestStatsByRelease, int>>(() => container.GetInstance<IViewTestStatsByReleaseRepository>());
            container.RegisterForScope<IViewTestRunStatsByReleaseRepository, ViewTestRunStatsByReleaseRepository>();
            container.RegisterForScope<IDataRepository<ViewTestRunStatsByRelease, int>>(() => container.GetInstance<IViewTestRunStatsByReleaseRepository>());
            container.RegisterForScope<IViewTestSetStatsByReleaseRepository, ViewTestSetStatsByReleaseRepository>();
            container.RegisterForScope<IDataRepository<ViewTestSetStatsByRelease, int>>(() => container.GetInstance<IViewTestSetStatsByReleaseRepository>());
            container.RegisterForScope<IViewBugStatsByReleaseRepository, ViewBugStatsByReleaseRepository>();
            container.RegisterForScope<IDataRepository<ViewBugStatsByRelease, int>>(() => container.GetInstance<IViewBugStatsByReleaseRepository>());
            container.RegisterForScope<IViewWorkHoursStatsByReleaseRepository, ViewWorkHoursStatsByReleaseRepository>();
            container.RegisterForScope<IDataRepository<ViewWorkHoursStatsByRelease, int>>(() => container.GetInstance<IViewWorkHoursStatsByReleaseRepository>());

            container.RegisterForScope<ITestTokenRepository, TestTokenRepository>();
            container.RegisterForScope<IDataRepository<TestToken, int>>(() => container.GetInstance<ITestTokenRepository>());

            // ViewTitleForList, registered here, and TitleForList, registered further down, are
            // distinct entities with distinct repositories and aliases.
            container.RegisterForScope<IViewTitleForListsRepository, ViewTitleForListsRepository>();
            container.RegisterForScope<IDataRepository<ViewTitleForList, int>>(() => container.GetInstance<IViewTitleForListsRepository>());

            // StatsDaily's forwarder refers to IStatsDailyRepository, which is mapped to
            // StatsDailyRepository near the end of the method. That order has no effect, because
            // the lambda runs only when the service is resolved.
            container.RegisterForScope<IDataRepository<StatsDaily, int>>(() => container.GetInstance<IStatsDailyRepository>());
            container.RegisterForScope<ITableTestHostRepository, TableTestHostRepository>();
            container.RegisterForScope<IViewAlertsByUserProjRepository, ViewAlertsByUserProjRepository>();
            container.RegisterForScope<IDataRepository<ViewAlertsByUserProj, int>>(() => container.GetInstance<IViewAlertsByUserProjRepository>());

            container.RegisterForScope<IAppSettingRepository, AppSettingRepository>();
            container.RegisterForScope<IDataRepository<AppSetting, int>>(() => container.GetInstance<IAppSettingRepository>());

            container.RegisterForScope<IEmailBackupRepository, EmailBackupRepository>();
            container.RegisterForScope<IDataRepository<EmailBackup, int>>(() => container.GetInstance<IEmailBackupRepository>());

            container.RegisterForScope<IEmailBatchLogRepository, EmailBatchLogRepository>();
            container.RegisterForScope<IDataRepository<EmailBatchLog, int>>(() => container.GetInstance<IEmailBatchLogRepository>());

            container.RegisterForScope<ITestCaseRepository, TestCaseRepository>();
            container.RegisterForScope<IDataRepository<TestCase, int>>(() => container.GetInstance<ITestCaseRepository>());

            container.RegisterForScope<IViewTaskRemindersRepository, ViewTaskRemindersRepository>();
            container.RegisterForScope<IDataRepository<ViewTaskReminder, int>>(() => container.GetInstance<IViewTaskRemindersRepository>());

            container.RegisterForScope<IEscalationRuleRepository, EscalationRuleRepository>();
            container.RegisterForScope<IDataRepository<EscalationRule, int>>(() => container.GetInstance<IEscalationRuleRepository>());

            container.RegisterForScope<IEscalationRuleActionRepository, EscalationRuleActionRepository>();
            container.RegisterForScope<IDataRepository<EscalationRuleAction, int>>(() => container.GetInstance<IEscalationRuleActionRepository>());

            container.RegisterForScope<IExtendedAttributesRepository, ExtendedAttributesRepository>();
            container.RegisterForScope<IDataRepository<ExtendedAttributes, int>>(() => container.GetInstance<IExtendedAttributesRepository>());

            container.RegisterForScope<IBulletinRepository, BulletinRepository>();
            container.RegisterForScope<IDataRepository<Bulletin, int>>(() => container.GetInstance<IBulletinRepository>());

            container.RegisterForScope<ITitleForListRepository, TitleForListRepository>();
            container.RegisterForScope<IDataRepository<TitleForList, int>>(() => container.GetInstance<ITitleForListRepository>());


            container.RegisterForScope<ISharedChartRepository, SharedChartRepository>();
            container.RegisterForScope<IDataRepository<SharedChart, int>>(() => container.GetInstance<ISharedChartRepository>());

            container.RegisterForScope<ISharedReportRepository, SharedReportRepository>();
            container.RegisterForScope<IDataRepository<SharedReport, int>>(() => container.GetInstance<ISharedReportRepository>());

            // Interface names here are plural, while entity types are singular.
            // IReportTestRunsByReleaseAndTestSetsRepository, for example, serves
            // ReportTestRunsByReleaseAndTestSet.
            container.RegisterForScope<IReportTestRunsByReleaseAndTestSetsRepository, ReportTestRunsByReleaseAndTestSetsRepository>();
            container.RegisterForScope<IDataRepository<ReportTestRunsByReleaseAndTestSet, int>>(() => container.GetInstance<IReportTestRunsByReleaseAndTestSetsRepository>());

            container.RegisterForScope<IReportTestRunsByReleaseAndRequirementsRepository, ReportTestRunsByReleaseAndRequirementsRepository>();
            container.RegisterForScope<IDataRepository<ReportTestRunsByReleaseAndRequirement, int>>(() => container.GetInstance<IReportTestRunsByReleaseAndRequirementsRepository>());

            // IReportTestRunsByReleaseAndConfigurationRepository maps to
            // ReportTestRunsByReleaseAndConfigurationsRepository. Search by exact name when
            // tracing this implementation.
            container.RegisterForScope<IReportTestRunsByReleaseAndConfigurationRepository, ReportTestRunsByReleaseAndConfigurationsRepository>();
            container.RegisterForScope<IDataRepository<ReportTestRunsByReleaseAndConfiguration, int>>(() => container.GetInstance<IReportTestRunsByReleaseAndConfigurationRepository>());

            // IAlertTableRepository has no generic alias. IDataRepository<Alert, int> forwards to
            // IAlertRepository on the next line instead.
            container.RegisterForScope<IAlertTableRepository, AlertTableRepository>();
            container.RegisterForScope<IAlertRepository, AlertRepository>();
            container.RegisterForScope<IDataRepository<Alert, int>>(() => container.GetInstance<IAlertRepository>());

            container.RegisterForScope<IEmailAlertRepository, EmailAlertRepository>();
            container.RegisterForScope<IDataRepository<EmailAlert, int>>(() => container.GetInstance<IEmailAlertRepository>());

            container.RegisterForScope<IListAlertRepository, ListAlertRepository>();
            container.RegisterForScope<IDataRepository<ListAlert, int>>(() => container.GetInstance<IListAlertRepository>());

            container.RegisterForScope<IEmailTemplateRepository, EmailTemplateRepository>();
            container.RegisterForScope<IDataRepository<EmailTemplate, int>>(() => container.GetInstance<IEmailTemplateRepository>());

            // Integration and IntegrationType are Guid-keyed and forward to interfaces whose
            // classes are mapped further down, to IntegrationRepository and
            // IntegrationTypeRepository.
            container.RegisterForScope<IDataRepository<Integration, System.Guid>>(() => container.GetInstance<IIntegrationRepository>());
            container.RegisterForScope<IDataRepository<IntegrationType, System.Guid>>(() => container.GetInstance<IIntegrationTypeRepository>());

            container.RegisterForScope<IPasswordHistoryRepository, PasswordHistoryRepository>();

            container.RegisterForScope<IRecentItemRepository, RecentItemRepository>();



            // From here the method maps core interfaces to the classes that forwarders elsewhere
            // in this method point at, such as INotesRepository, IDefectRepository and
            // IReleaseRepository. Removing any of these breaks the matching IDataRepository alias
            // at resolve time.
            container.RegisterForScope<INotesRepository, NotesRepository> ();

            container.RegisterForScope<IDefectRepository, DefectRepository>();
            container.RegisterForScope<IRequirementRepository, RequirementRepository>();

            container.RegisterForScope<IAttachmentRepository, AttachmentRepository>();

            container.RegisterForScope<ITestRepository, TestRepository> ();

            // IReleaseRepository backs IDataRepository<Release, int>, and IReleaseStatRepository
            // backs the non-generic IDataRepository registered earlier.
            container.RegisterForScope<IReleaseRepository, ReleaseRepository>();
            container.RegisterForScope<IReleaseStatRepository, ReleaseStatRepository>();

            // ITestRunsRepository maps to TestRunRepository, and ITestRunItemsRepository to
            // TestRunItemRepository. Interface and class names differ in plural form.
            container.RegisterForScope<ITestRunsRepository, TestRunRepository> ();
            container.RegisterForScope<ITestRunsAdHocRepository, TestRunsAdHocRepository>();
            container.RegisterForScope<ITestRunItemsRepository, TestRunItemRepository> ();
            // TestHostRepository is the target of the earlier IDataRepository<TestHost, int>
            // forwarder.
            container.RegisterForScope<ITestHostRepository, TestHostRepository>();
            container.RegisterForScope<ITestStepRepository, TestStepRepository> ();
            container.RegisterForScope<ITestSetRepository, TestSetRepository>();
            container.RegisterForScope<IFolderRepository, FolderRepository>();

            container.RegisterForScope<IEmailBatchRepository, EmailBatchRepository>();

            container.RegisterForScope<ITokensRepository, TokensRepository>();

            // StatsDailyRepository, DeptStorageRepository and StorageRepository back the earlier
            // StatsDaily forwarder and the DeptStorage and Storage forwarders in the block below.
            container.RegisterForScope<IStatsDailyRepository, StatsDailyRepository>();
            container.RegisterForScope<IDeptStorageRepository, DeptStorageRepository>();
            container.RegisterForScope<IStorageRepository, StorageRepository>();

            container.RegisterForScope<IAuditNewRepository, AuditNewRepository>();
            container.RegisterForScope<IContactRepository, ContactRepository>();

            container.RegisterForScope<ITaskRepository, TaskRepository>();
            
            container.RegisterForScope<IDailySummaryRepository, DailySummaryRepository>();
            container.RegisterForScope<IActiveDefectsByUserRepository, ActiveDefectsByUserRepository>();
            container.RegisterForScope<IDailyOverdueItemRepository, DailyOverdueItemRepository>();

            container.RegisterForScope<IPersonTaskRepository, PersonTaskRepository>();

            container.RegisterForScope<IViewReportSchedulerRepository, ViewReportSchedulerRepository>();
            container.RegisterForScope<IReportsRepository, ReportsRepository>();
            container.RegisterForScope<IReportParamsRepository, ReportParamsRepository>();

            container.RegisterForScope<IMarketoRepository, MarketoRepository>();

            container.RegisterForScope<IExploratoryTestRepository, ExploratoryTestRepository>();
            container.RegisterForScope<IExploratoryTestStepRepository, ExploratoryTestStepRepository>();
            container.RegisterForScope<ICBTParametersRepository, CBTParametersRepository>();

            container.RegisterForScope<IIntegrationRepository, IntegrationRepository>();
            container.RegisterForScope<IIntegrationTypeRepository, IntegrationTypeRepository>();

            container.RegisterForScope<IEntityLastUpdateRepository, EntityLastUpdateRepository>();

            container.RegisterForScope<IIntegrationAuditRepository, IntegrationAuditRepository>();

            container.RegisterForScope<ITimeInStatusDurationRepository, TimeInStatusDurationRepository>();

            //Additional Registrations
            container.RegisterForScope<IDataRepository<PasswordHistory, int>>(() => container.GetInstance<IPasswordHistoryRepository>());
            // These forwarders come after their target interfaces, the reverse of the order used
            // for Defect and Release earlier. Either order works, because each lambda resolves its
            // target only when invoked.
            container.RegisterForScope<IDataRepository<DeptStorage, int>>(() => container.GetInstance<IDeptStorageRepository>());
            container.RegisterForScope<IDataRepository<Storage, int>>(() => container.GetInstance<IStorageRepository>());

            container.RegisterForScope<IDataRepository<TestStep, int>>(() => container.GetInstance<ITestStepRepository>());

            container.RegisterForScope<IDataRepository<TestRunItem, int>>(() => container.GetInstance<ITestRunItemsRepository>());
            container.RegisterForScope<IDataRepository<TestRun, int>>(() => container.GetInstance<ITestRunsRepository>());
            container.RegisterForScope<IDataRepository<TestRunAdHoc, int>>(() => container.GetInstance<ITestRunsAdHocRepository>());

            container.RegisterForScope<IDataRepository<Test, int>>(() => container.GetInstance<ITestRepository>());
            // TestSetItem forwards to ITestSetItemRepository, which was registered much earlier
            // without an alias of its own.
            container.RegisterForScope<IDataRepository<TestSetItem, int>>(() => container.GetInstance<ITestSetItemRepository>());
            container.RegisterForScope<IDataRepository<TestSet, int>>(() => container.GetInstance<ITestSetRepository>());
            
            container.RegisterForScope<IDataRepository<Note, int>>(() => container.GetInstance<INotesRepository>());
            // FileAttachment's alias forwards to IAttachmentRepository.
            container.RegisterForScope<IDataRepository<FileAttachment, int>>(() => container.GetInstance<IAttachmentRepository>());


            // The generic Audit service is Guid-keyed and forwards to IAuditNewRepository, not to
            // the IAuditRepository registered earlier. Code injecting IAuditRepository and code
            // injecting IDataRepository<Audit, System.Guid> get objects of different classes.
            container.RegisterForScope<IDataRepository<Audit, System.Guid>>(() => container.GetInstance<IAuditNewRepository>());
            container.RegisterForScope<IDataRepository<Contact, int>>(() => container.GetInstance<IContactRepository>());
            // ProjectTask is served by ITaskRepository, so the entity in the generic type does not
            // always match the interface name.
            container.RegisterForScope<IDataRepository<ProjectTask, int>>(() => container.GetInstance<ITaskRepository>());
            container.RegisterForScope<IDataRepository<PersonTask, int>>(() => container.GetInstance<IPersonTaskRepository>());


            container.RegisterForScope<IDataRepository<ViewReportScheduler, int>>(() => container.GetInstance<IViewReportSchedulerRepository>());
            container.RegisterForScope<IDataRepository<Report, int>>(() => container.GetInstance<IReportsRepository>());
            container.RegisterForScope<IDataRepository<ReportParams, int>>(() => container.GetInstance<IReportParamsRepository>());

            container.RegisterForScope<IDataRepository<ExploratoryTest, int>>(() => container.GetInstance<IExploratoryTestRepository>());
            container.RegisterForScope<IDataRepository<ExploratoryTestStep, int>>(() => container.GetInstance<IExploratoryTestStepRepository>());
            
            container.RegisterForScope<IDataRepository<IntegrationAudit, System.Guid>>(() => container.GetInstance<IIntegrationAuditRepository>());


            // PerfLogs forwards to IPerfLogsRepository, which is mapped to PerfLogsRepository only
            // at the end of the method. As with the other forward references, the lambda runs at
            // resolve time, after that mapping exists.
            container.RegisterForScope<IDataRepository<PerfLogs, int>>(() => container.GetInstance<IPerfLogsRepository>());

            container.RegisterForScope<IDataRepository<TimeInStatusDuration, System.Guid>>(() => container.GetInstance<ITimeInStatusDurationRepository>());

            // The closing registrations have no generic alias and are reachable only by their own
            // interfaces.
            container.RegisterForScope<ISysInfoRepository, SysInfoRepository>();
            container.RegisterForScope<ICloneOperationsRepository, CloneOperationsRepository>();

            container.RegisterForScope<IPerfLogsRepository, PerfLogsRepository>();
            container.RegisterForScope<IEntityLinkedToTestRepository, EntityLinkedToTestRepository>();

        }
    }
}
