/*
 * Builds the rule pipelines and validators for alerts, test sets, test set items, test
 * configurations, test runs, test run items, projects and test schedules. Each one is a private
 * static factory that takes a SimpleInjector Container. Every method pulls its rule objects out of
 * the container with GetInstance and passes them, in a fixed argument order, to a single
 * constructor: BizLogic<T> for processing rules, DomainValidator<T, int> for checks, or
 * OrComposite<T> for grouped ownership filters. None of the methods adds registrations to the
 * container; they only resolve and assemble, so each type they ask for must be resolvable when
 * they run. Three of the BizLogic factories get their OrComposite by resolving it from the
 * container rather than by calling the matching composite factory here.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Manager.BizLogic;
using ZALNETIA.Core.Manager.BizLogic.Rules.Common.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.Common.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.EmailAlert.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.EmailAlert.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IAppCodeSpecificEntity.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IAppCodeSpecificEntity.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.ICustomSpecificDomainEntity.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.IDeptSpecificDomainEntity.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IDeptSpecificDomainEntity.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IEntityCodeSpecificEntity.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IEntityCodeSpecificEntity.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasAssignee.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasAssignee.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasCreator.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasCreator.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasDateCreated.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasDateUpdated.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasOwner.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasOwner.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasPlanning.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasStatusCode.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasTestRunId.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasTitle.PrePost;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasUpdateUserId.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IIdentifiableEntity.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.IIdentifiableEntity.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IProjectSpecificDomainEntity.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.LinkedItem.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.Project.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.Project.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.Project.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestRun.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestRun.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestRunItem.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestSet.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestSetItem.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestSetItem.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestSetItem.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestSetItem.PrePost;
using ZALNETIA.Core.Manager.Validation;
using ZALNETIA.Core.Manager.Validation.Rules.ICustomSpecificDomainEntity;
using ZALNETIA.Core.Manager.Validation.Rules.IEntity;
using ZALNETIA.Core.Manager.Validation.Rules.IHasFolder;
using ZALNETIA.Core.Manager.Validation.Rules.IHasHostId;
using ZALNETIA.Core.Manager.Validation.Rules.IHasPlanning;
using ZALNETIA.Core.Manager.Validation.Rules.IHasReleaseId;
using ZALNETIA.Core.Manager.Validation.Rules.IHasStatusCode;
using ZALNETIA.Core.Manager.Validation.Rules.IHasTestConfigId;
using ZALNETIA.Core.Manager.Validation.Rules.IHasTestId;
using ZALNETIA.Core.Manager.Validation.Rules.IHasTestRunId;
using ZALNETIA.Core.Manager.Validation.Rules.IHasTestSetId;
using ZALNETIA.Core.Manager.Validation.Rules.Project;
using ZALNETIA.Core.Manager.Validation.Rules.TestConfiguration;
using ZALNETIA.Core.Manager.Validation.Rules.TestRun;
using ZALNETIA.Core.Manager.Validation.Rules.TestRunItem;
using ZALNETIA.Core.Manager.Validation.Rules.TestSchedule;
using ZALNETIA.Core.Manager.Validation.Rules.TestSet;
using ZALNETIA.Core.Manager.Validation.Rules.TestSetItem;
using SimpleInjector;

namespace Bootstrapper.Common
{
    public static partial class Initialize
    {
        /// <summary>
        /// ListAlert bizlogic
        /// </summary>
        private static IBizLogic<ListAlert> RegisterAlertBizLogic(Container container)
        {
            // The alert pipeline leads with the app-code and entity-code filters. Unlike every
            // other BizLogic built in this class, it gets no project or department filter. Next
            // come the rules named for stamping app code, department id, entity code from the
            // context, update user, and both dates. It ends with two alert-specific rules,
            // SetAlertFields and AlertProcessRelatedAlerts, each closed over ListAlert.
            return new BizLogic<ListAlert>(
                    container.GetInstance<AppCodeFilter<ListAlert>>(),
                    container.GetInstance<EntityCodeFilter<ListAlert>>(),
                    container.GetInstance<SetAppCode<ListAlert>>(),
                    container.GetInstance<SetDeptId<ListAlert>>(),
                    container.GetInstance<SetEntityCodeFromContext<ListAlert>>(),
                    container.GetInstance<SetUpdateUserId<ListAlert>>(),
                    container.GetInstance<SetDateCreated<ListAlert>>(),
                    container.GetInstance<SetDateUpdated<ListAlert>>(),
                    container.GetInstance<SetAlertFields<ListAlert>>(),
                    container.GetInstance<AlertProcessRelatedAlerts<ListAlert>>()
                );
        }

        /// <summary>
        /// Test Set assignee, owner or creator filter
        /// </summary>
        private static OrComposite<TestSet> RegisterTestSetOrComposite(Container container)
        {
            // Puts the TestSet assignee, owner and creator filters, in that order, into one
            // OrComposite so a BizLogic can take all three as a single constructor argument. The
            // method builds and returns the object and does nothing else.
            return new OrComposite<TestSet>(
                container.GetInstance<IsAssigneeFilter<TestSet>>(),
                container.GetInstance<IsOwnerFilter<TestSet>>(),
                container.GetInstance<IsCreatorFilter<TestSet>>());
        }

        /// <summary>
        /// Test Set bizlogic
        /// </summary>
        private static IBizLogic<TestSet> RegisterTestSetUpdateBizLogic(Container container)
        {
            // The composite is resolved from the container instead of being built by calling
            // RegisterTestSetOrComposite. This pipeline therefore gets whatever the container
            // supplies for OrComposite<TestSet>. Editing the factory above changes this pipeline
            // only if that factory is what the container uses for the type.
            var isAssigneeOrOwnerOrCreatorFilter = container.GetInstance<OrComposite<TestSet>>();
            // The filter arguments come first: project scoping, then the ownership composite. The
            // three planning rules are passed together: percent complete from remaining hours,
            // remaining hours from percent complete, then AdjustPlanningValues. They work on the
            // same values, so a change to one should be weighed against the other two. Deletion
            // rules cover the set's items, notes, file attachments and linked items. The list ends
            // with the audit writers, a notification and SendAlert.
            return new BizLogic<TestSet>(
                container.GetInstance<CurrentProjectFilter<TestSet>>(),
                isAssigneeOrOwnerOrCreatorFilter,
                container.GetInstance<SetDateUpdated<TestSet>>(),
                container.GetInstance<CalcPctCompleteByEstHrsRemaining<TestSet>>(),
                container.GetInstance<CalcEstHrsRemainingByPctComplete<TestSet>>(),
                container.GetInstance<AdjustPlanningValues<TestSet>>(),
                container.GetInstance<SetCreateUserId<TestSet>>(),
                container.GetInstance<SetOwnerUserId<TestSet>>(),
                container.GetInstance<SetUpdateUserId<TestSet>>(),
                container.GetInstance<SetExecutionTypeForTestSet>(),
                container.GetInstance<StatusTemporalTransition<TestSet>>(),
                container.GetInstance<DeleteTestSetItems>(),
                container.GetInstance<DeleteSubEntities<TestSet, Note>>(),
                container.GetInstance<DeleteSubEntities<TestSet, FileAttachment>>(),
                container.GetInstance<DeleteLinkedItems<TestSet>>(),
                container.GetInstance<SetAssigneeByStatus<TestSet>>(),
                container.GetInstance<ProcessImagesInRteFields<TestSet>>(),
                container.GetInstance<CloneEntityAttributes<TestSet>>(),
                container.GetInstance<WriteCustomFieldValues<TestSet>>(),
                container.GetInstance<WriteAudit<TestSet>>(),
                container.GetInstance<WriteFastEditAudit<TestSet>>(),
                container.GetInstance<WriteSourceIdNotes<TestSet>>(),
                container.GetInstance<SendNotificationNoHistory<TestSet>>(),
                container.GetInstance<SendAlert<TestSet>>()
            );
        }
        /// <summary>
        /// Test Set register validation
        /// </summary>
        private static IDomainValidator<TestSet> RegisterValidationForTestSet(Container container)
        {
            // Every validator in this class takes the request context as its first argument,
            // followed by its check rules. For TestSet these include CheckAccess and a rule named
            // for test-run existence before a test set is deleted. They also cover field,
            // custom-field and folder checks, and code checks for execution type, priority and
            // status. AllowChangeStatusCode sits right after the status code check, and paired
            // date checks cover actual and estimated start and finish.
            return new DomainValidator<TestSet, int>(
                container.GetInstance<ILorbevelRequestContext>(),
                container.GetInstance<CheckAccess<TestSet>>(),
                container.GetInstance<CheckExistenceOfTestRunDeforeDeleteTestSet>(),
                container.GetInstance<CheckFieldsForTestSet>(),
                container.GetInstance<CheckCustomFields<TestSet>>(),
                container.GetInstance<CheckFolderId<TestSet>>(),
                container.GetInstance<CheckExecutionTypeForTestSet>(),
                container.GetInstance<CheckPriorityCodeForTestSet>(),
                container.GetInstance<CheckStatusCodeForTestSet>(),
                container.GetInstance<AllowChangeStatusCode<TestSet>>(),
                container.GetInstance<CheckActStartAndActFinish<TestSet>>(),
                container.GetInstance<CheckEstStartAndEstFinish<TestSet>>(),
                container.GetInstance<CheckCustomFieldsFormat<TestSet>>()
            );
        }

        /// <summary>
        /// TestSet Item register validation
        /// </summary>
        private static IDomainValidator<TestSetItem> RegisterValidationForTestSetItem(Container container)
        {
            // TestSetItem is checked by a security rule specific to items, not the generic
            // CheckAccess used for TestSet. Field checks and id checks on the test set, test and
            // host follow it.
            return new DomainValidator<TestSetItem, int>(
                container.GetInstance<ILorbevelRequestContext>(),
                container.GetInstance<CheckSecurityForTestSetItem>(),
                container.GetInstance<CheckFieldsForTestSetItem>(),
                 container.GetInstance<CheckTestSetId<TestSetItem>>(),
                 container.GetInstance<CheckTestId<TestSetItem>>(),
                 container.GetInstance<CheckHostId<TestSetItem>>()
                );
        }

        /// <summary>
        /// TestSet Item assignee, owner or creator filter
        /// </summary>
        private static OrComposite<TestSetItem> RegisterTestSetItemOrComposite(Container container)
        {
            // The same three ownership filters as the TestSet composite, in the same order, closed
            // over TestSetItem. Only the object is built here.
            return new OrComposite<TestSetItem>(
                container.GetInstance<IsAssigneeFilter<TestSetItem>>(),
                container.GetInstance<IsOwnerFilter<TestSetItem>>(),
                container.GetInstance<IsCreatorFilter<TestSetItem>>());
        }

        /// <summary>
        /// TestSet Item owners and creator and assignee bizlogic/filter
        /// </summary>
        private static IBizLogic<TestSetItem> RegisterTestSetItemBizLogic(Container container)
        {
            // As with TestSet, the composite comes from the container rather than from a direct
            // call to RegisterTestSetItemOrComposite.
            var isAssigneeOrOwnerOrCreatorFilter = container.GetInstance<OrComposite<TestSetItem>>();

            // Three filters lead the list: current project, CurrentTestSetIdFilter, then the
            // ownership composite. Item access is therefore scoped by project, by test set and by
            // ownership together. UpdateSeqForExixstingTestSetItems is passed before
            // SetSeqForTestSetItem. UpdateTestSet is the last argument, after the audit writer.
            return new BizLogic<TestSetItem>(
                container.GetInstance<CurrentProjectFilter<TestSetItem>>(),
                container.GetInstance<CurrentTestSetIdFilter>(),
                isAssigneeOrOwnerOrCreatorFilter,
                container.GetInstance<SetDateUpdated<TestSetItem>>(),
                container.GetInstance<UpdateSeqForExixstingTestSetItems>(),
                container.GetInstance<SetSeqForTestSetItem>(),
                container.GetInstance<SetCreateUserId<TestSetItem>>(),
                container.GetInstance<SetOwnerUserId<TestSetItem>>(),
                container.GetInstance<SetUpdateUserId<TestSetItem>>(),
                container.GetInstance<WriteAudit<TestSetItem>>(),
                container.GetInstance<UpdateTestSet>()
            );
        }

         /// <summary>
        /// Test Configuration Register validation
        /// </summary>
        private static IDomainValidator<TestConfiguration> RegisterValidationForTestConfiguration(Container container)
        {
            // TestConfiguration validation places the field and custom-field checks before
            // CheckAccess, the reverse of the TestSet list. It also includes rules named for title
            // uniqueness, the folder, and whether test runs use the configuration. It ends with
            // checks on operating system, browser and resolution.
            return new DomainValidator<TestConfiguration, int>(
                container.GetInstance<ILorbevelRequestContext>(),
                container.GetInstance<CheckFieldsForTestConfiguration>(),
                container.GetInstance<CheckCustomFields<TestConfiguration>>(),
                container.GetInstance<CheckAccess<TestConfiguration>>(),
                container.GetInstance<CheckConfigurationTitleIsUnique>(),
                container.GetInstance<CheckFolderId<TestConfiguration>>(),
                container.GetInstance<CheckTestRunsUseConfiguration>(),
                container.GetInstance<CheckOperatingSystemForTestConfiguration>(),
                container.GetInstance<CheckBrowserForTestConfiguration>(),
                container.GetInstance<CheckResolutionForTestConfiguration>()
               );
        }

        /// <summary>
        /// Test Config owner or creator filter
        /// </summary>
        private static OrComposite<TestConfiguration> RegisterTestConfigurationOrComposite(Container container)
        {
            // Only the owner and creator filters are grouped here. No assignee filter is included
            // for TestConfiguration.
            return new OrComposite<TestConfiguration>(
                     container.GetInstance<IsOwnerFilter<TestConfiguration>>(),
                     container.GetInstance<IsCreatorFilter<TestConfiguration>>());
        }

        /// <summary>
        /// Test Config owners, creator bizlogic/filter
        /// </summary>
        private static IBizLogic<TestConfiguration> RegisterTestConfigurationBizLogic(Container container)
        {
            // The variable name mentions an assignee. If the container supplies the composite from
            // the factory above, though, it holds only the owner and creator filters.
            var isAssigneeOrOwnerOrCreatorFilter = container.GetInstance<OrComposite<TestConfiguration>>();

            // Filters come first: current project, then the ownership composite. After them come
            // the creation and update stamps for dates and users, and deletion rules for notes,
            // file attachments and linked items. Then come the image and clone rules,
            // UpdateAuditAfterBulkMoveToProject, the audit and custom-field writers, and a
            // notification. Unlike the TestSet pipeline, it has no planning rules and no
            // SendAlert.
            return new BizLogic<TestConfiguration>(
                  container.GetInstance<CurrentProjectFilter<TestConfiguration>>(),
                 isAssigneeOrOwnerOrCreatorFilter,
                  container.GetInstance<SetDateCreated<TestConfiguration>>(),
                  container.GetInstance<SetDateUpdated<TestConfiguration>>(),
                  container.GetInstance<SetCreateUserId<TestConfiguration>>(),
                  container.GetInstance<SetOwnerUserId<TestConfiguration>>(),
                  container.GetInstance<SetUpdateUserId<TestConfiguration>>(),
                  container.GetInstance<DeleteSubEntities<TestConfiguration, Note>>(),
                  container.GetInstance<DeleteSubEntities<TestConfiguration, FileAttachment>>(),
                  container.GetInstance<DeleteLinkedItems<TestConfiguration>>(),
                  container.GetInstance<ProcessImagesInRteFields<TestConfiguration>>(),
                  container.GetInstance<CloneEntityAttributes<TestConfiguration>>(),
                  container.GetInstance<UpdateAuditAfterBulkMoveToProject<TestConfiguration>>(),
                  container.GetInstance<WriteAudit<TestConfiguration>>(),
                  container.GetInstance<WriteCustomFieldValues<TestConfiguration>>(),
                  container.GetInstance<WriteFastEditAudit<TestConfiguration>>(),
                  container.GetInstance<WriteSourceIdNotes<TestConfiguration>>(),
                  container.GetInstance<SendNotificationNoHistory<TestConfiguration>>()
              );
        }

        /// <summary>
        /// TestRun Register Validation
        /// </summary>
        private static IDomainValidator<TestRun> RegisterValidationForTestRun(Container container)
        {
            // TestRun validation uses CheckSecurityForTestsAndTestSets instead of CheckAccess and
            // adds a security rule on deleting test run history. It checks each referenced id the
            // run carries (test set, test configuration, release, host and schedule) and finishes
            // with the status code check.
            return new DomainValidator<TestRun, int>(
                container.GetInstance<ILorbevelRequestContext>(),
                container.GetInstance<CheckSecurityForTestsAndTestSets>(),
                container.GetInstance<CheckAllowDeletingTestRunHistorySecurity>(),
                container.GetInstance<CheckFieldsForTestRun>(),
                container.GetInstance<CheckTestSetId<TestRun>>(),
                container.GetInstance<CheckTestConfigId<TestRun>>(),
                container.GetInstance<CheckReleaseId<TestRun>>(),
                container.GetInstance<CheckHostId<TestRun>>(),
                container.GetInstance<CheckScheduleIdForTestRun>(),
                container.GetInstance<CheckStatusCodeForTestRun>()
                );
        }

        /// <summary>
        /// TestRun Bizlogic register
        /// </summary>
        private static IBizLogic<TestRun> RegisterTestRunBizLogic(Container container)
        {
            // TestRun uses IsCreatorFilter alone rather than an OrComposite, so runs get no owner
            // or assignee filter. The only stamping rule is SetCreateUserId, followed by
            // child-attachment deletion and statistics updates for the test set and for tests. A
            // run-specific audit, a run alert and a notification follow.
            // InvalidateTestRunItemsCache is the last argument.
            return new BizLogic<TestRun>(
                container.GetInstance<CurrentProjectFilter<TestRun>>(),
                container.GetInstance<IsCreatorFilter<TestRun>>(),
                container.GetInstance<SetCreateUserId<TestRun>>(),
                container.GetInstance<DeleteTestRunChildAttachments>(),
                container.GetInstance<UpdateTestSetStats>(),
                container.GetInstance<UpdateTestStats>(),
                container.GetInstance<WriteAuditForTestRun>(),
                container.GetInstance<SendTestRunAlert>(),
                container.GetInstance<SendNotificationNoHistory<TestRun>>(),
                container.GetInstance<InvalidateTestRunItemsCache>()
             );
        }

        /// <summary>
        /// TestRun Item Register Validation 
        /// </summary>
        private static IDomainValidator<TestRunItem> RegisterValidationForTestRunItem(Container container)
        {
            // TestRunItem access is checked through CheckParentTestAccess rather than a rule of
            // its own. Alongside it are field, custom-field, test run id, host id and status code
            // checks.
            return new DomainValidator<TestRunItem, int>(
                container.GetInstance<ILorbevelRequestContext>(),
                container.GetInstance<CheckFieldsForTestRunItem>(),
                container.GetInstance<CheckCustomFields<TestRunItem>>(),
                container.GetInstance<CheckParentTestAccess<TestRunItem>>(),
                container.GetInstance<CheckTestRunId<TestRunItem>>(),
                container.GetInstance<CheckHostId<TestRunItem>>(),
                container.GetInstance<CheckStatusCodeForTestRunItem>()
                 );
        }

        /// <summary>
        /// TestRun Item BizLogic register
        /// </summary>
        private static IBizLogic<TestRunItem> RegisterTestRunItemBizLogic(Container container)
        {
            // The smallest pipeline in this class: project and current-test-run filters,
            // child-attachment deletion, custom-field writing and a notification. It has no user
            // or date stamping rules.
            return new BizLogic<TestRunItem>(
                container.GetInstance<CurrentProjectFilter<TestRunItem>>(),
                container.GetInstance<CurrentTestRunIdFilter<TestRunItem>>(),
                container.GetInstance<DeleteTestRunItemChildAttachments>(),
                container.GetInstance<WriteCustomFieldValues<TestRunItem>>(),
                container.GetInstance<SendNotificationNoHistory<TestRunItem>>()
            );
        }

       
        /// <summary>
        /// Project Bizlogic
        /// </summary>
        private static IBizLogic<Project> RegisterProjectBizLogic(Container container)
        {
            // Projects are filtered by department and by ContextAllowedProjectsFilter, not by the
            // current project. SetDeptId sits with the date and update-user stamps. After the
            // audit rule come AddSecurityForNewProject and CreateGridsForDeptEntities, and
            // custom-field values are written last.
            return new BizLogic<Project>(
                container.GetInstance<CurrentDeptFilter<Project>>(),
                container.GetInstance<ContextAllowedProjectsFilter>(),
                container.GetInstance<SetDeptId<Project>>(),
                container.GetInstance<SetDateCreated<Project>>(),
                container.GetInstance<SetDateUpdated<Project>>(),
                container.GetInstance<SetUpdateUserId<Project>>(),
                container.GetInstance<SetProjectFields>(),
                container.GetInstance<WriteAudit<Project>>(),
                container.GetInstance<AddSecurityForNewProject>(),
                container.GetInstance<CreateGridsForDeptEntities>(),
                container.GetInstance<WriteCustomFieldValues<Project>>()
                );
        }

        /// <summary>
        /// Project Register validation
        /// </summary>
        private static IDomainValidator<Project> RegisterValidationForProject(Container container)
        {
            // Project validation has just three rules and no access, field or custom-field check.
            // The rules are named for name uniqueness, deleting the last project, and the
            // edition's maximum project count.
            return new DomainValidator<Project, int>(
                container.GetInstance<ILorbevelRequestContext>(),
                 container.GetInstance<CheckProjectNameIsUnique>(),
                container.GetInstance<CheckLastProjectDelete>(),
                container.GetInstance<CheckEditionMaxProjects>()
                );
        }

        /// <summary>
        /// TestSchedule owner or creator filter
        /// </summary>
        private static OrComposite<TestSchedule> RegisterTestScheduleOrComposite(Container container)
        {
            // Owner and creator filters for TestSchedule, grouped the same way as the
            // TestConfiguration composite.
            return new OrComposite<TestSchedule>(
                container.GetInstance<IsOwnerFilter<TestSchedule>>(),
                container.GetInstance<IsCreatorFilter<TestSchedule>>());
        }

        /// <summary>
        /// TestSchedule register validation
        /// </summary>
        private static IDomainValidator<TestSchedule> RegisterValidationForTestSchedule(Container container)
        {
            // Schedule checks begin with CheckAccess, then fields, custom fields and host id. They
            // end with schedule-specific rules on the agent, end date, run days and run time.
            return new DomainValidator<TestSchedule, int>(
                container.GetInstance<ILorbevelRequestContext>(),
                container.GetInstance<CheckAccess<TestSchedule>>(),
                container.GetInstance<CheckFieldsForTestSchedule>(),
                container.GetInstance<CheckCustomFields<TestSchedule>>(),
                container.GetInstance<CheckHostId<TestSchedule>>(),
                container.GetInstance<CheckAgentForTestSchedule>(),
                container.GetInstance<CheckDateEnd>(),
                container.GetInstance<CheckDaysRun>(),
                container.GetInstance<CheckTimeRun>()
                );
        }

    }

}
