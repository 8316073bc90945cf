/*
 * Builds the rule pipelines for several domain entities from a SimpleInjector Container. Each
 * method resolves rule objects with GetInstance and passes them to a new BizLogic<T>,
 * DomainValidator<T, int> or OrComposite<T>. Every validator receives ILorbevelRequestContext
 * first, followed by its check rules. Each BizLogic receives one argument list that mixes filters,
 * field setters, delete cascades, writers and senders. The OrComposite builders here produce the
 * same closed types that the Contact and ProjectTask BizLogic methods request from the container.
 * Every call creates a new wrapper object, while the lifetime of each resolved rule depends on how
 * it is registered in the container.
 */
using ZALNETIA.Common.Contracts.Caching;
using ZALNETIA.Core.Contracts;
using SimpleInjector;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Manager.BizLogic;
using ZALNETIA.Core.Manager.BizLogic.Rules;
using ZALNETIA.Core.Manager.BizLogic.Rules.Common.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.Common.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.Contact.Query;
using ZALNETIA.Core.Manager.BizLogic.Rules.ExploratoryTest.Query;
using ZALNETIA.Core.Manager.BizLogic.Rules.Filter.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.IAssignedGroupSpecificEntity.Query;
using ZALNETIA.Core.Manager.BizLogic.Rules.ICustomSpecificDomainEntity.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.IDeptSpecificDomainEntity.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IEntityCodeSpecificEntity.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IEntityCodeSpecificEntity.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasAssignee.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasCreator.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasCreator.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasDateCreated.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasDateOpened.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasDateUpdated.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasOwner.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasTitle.PrePost;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasUpdateUserId.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.LinkedItem.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.CustomField.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.CustomField.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.CustomField.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasPlanning.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasPlanning.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasStatusCode.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasTestConfigId.Query;
using ZALNETIA.Core.Manager.BizLogic.Rules.IIdentifiableEntity.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.IIdentifiableEntity.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IProjectSpecificDomainEntity.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IProjectSpecificDomainEntity.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.List.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.ProjectTask.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.ProjectTask.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestHost.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestHost.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestSchedule.Pre;
using ZALNETIA.Core.Manager.Validation;
using ZALNETIA.Core.Manager.Validation.Rules;
using ZALNETIA.Core.Manager.Validation.Rules.Contact;
using ZALNETIA.Core.Manager.Validation.Rules.CustomField;
using ZALNETIA.Core.Manager.Validation.Rules.ExploratoryTest;
using ZALNETIA.Core.Manager.Validation.Rules.Filter;
using ZALNETIA.Core.Manager.Validation.Rules.ICustomSpecificDomainEntity;
using ZALNETIA.Core.Manager.Validation.Rules.IEntity;
using ZALNETIA.Core.Manager.Validation.Rules.IEntityCodeSpecificEntity;
using ZALNETIA.Core.Manager.Validation.Rules.IHasAssignee;
using ZALNETIA.Core.Manager.Validation.Rules.IHasFolder;
using ZALNETIA.Core.Manager.Validation.Rules.IHasPlanning;
using ZALNETIA.Core.Manager.Validation.Rules.IHasReleaseId;
using ZALNETIA.Core.Manager.Validation.Rules.IHasStatusCode;
using ZALNETIA.Core.Manager.Validation.Rules.IHasTestConfigId;
using ZALNETIA.Core.Manager.Validation.Rules.List;
using ZALNETIA.Core.Manager.Validation.Rules.ProjectTask;
using ZALNETIA.Core.Manager.Validation.Rules.TestHost;
using ZALNETIA.Core.Manager.Validation.Rules.TestSchedule;
using ZALNETIA.Core.Persistence.BUILT.Contracts.Caching.Factory;
using ZALNETIA.Core.Persistence.BUILT.Contracts.Domain;
using ZALNETIA.Core.Persistence.BUILT.Contracts.Domain.Factory;
using ZALNETIA.Core.Persistence.BUILT.Contracts.EntityFeature;
using ZALNETIA.Core.Persistence.BUILT.Contracts.Query;
using ZALNETIA.Core.Persistence.BUILT.Contracts.Query.Factory;
using ZALNETIA.Core.Persistence.BUILT.Contracts.Validation.Factory;
using ZALNETIA.Core.Persistence.BUILT.Contracts.Validation.Processor;
using ZALNETIA.Core.Persistence.BUILT.Domain;
using ZALNETIA.Core.Persistence.BUILT.Domain.Factory;
using ZALNETIA.Core.Persistence.BUILT.EntityFeature;
using ZALNETIA.Core.Persistence.BUILT.Query;
using ZALNETIA.Core.Persistence.BUILT.Query.Factory;
using ZALNETIA.Core.Persistence.BUILT.Validation;
using ZALNETIA.Core.Persistence.BUILT.Validation.Factory;
using ZALNETIA.Core.Persistence.BUILT.Validation.Rule;
using ZALNETIA.Core.Persistence.BUILT.Validation.Rule.Transform;
using ZALNETIA.Core.Persistence.BUILT.Validation.Rule.Transform.Field;
using ZALNETIA.Core.Persistence.BUILT.Validation.Rule.Transform.Field.Factory;

namespace Bootstrapper.Common
{
    public static partial class Initialize
    {

        /// <summary>
        /// Passes 18 rule objects to a new BizLogic&lt;TestSchedule&gt;, in the order listed.
        /// GetInstance throws an ActivationException for any rule type it cannot create, so one
        /// unresolvable rule makes the whole method fail.
        /// </summary>
        private static BizLogic<TestSchedule> GetBizLogicForTestSchedule(Container container)
        {
             // Most rules here are generic types closed over TestSchedule.
             // UpdateTestRunsBeforeDeleteTestSchedule and SetLastScheduleDate are the only
             // non-generic, entity-specific types. DeleteSubEntities appears twice, once with Note
             // and once with FileAttachment as its second type argument, and each closed type is
             // resolved separately. The OrComposite<TestSchedule> is resolved from the container,
             // unlike the Contact and ProjectTask composites that have builder methods below.
             return new BizLogic<TestSchedule>(
                   container.GetInstance<CurrentProjectFilter<TestSchedule>>()
                  ,container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.Common.Filter.OrComposite<TestSchedule>>()
                  ,container.GetInstance<SetDateUpdated<TestSchedule>>()
                  ,container.GetInstance<SetCreateUserId<TestSchedule>>()
                  ,container.GetInstance<SetOwnerUserId<TestSchedule>>()
                  ,container.GetInstance<SetUpdateUserId<TestSchedule>>()
                  ,container.GetInstance<SetDateOpened<TestSchedule>>()
                  ,container.GetInstance<UpdateTestRunsBeforeDeleteTestSchedule>()
                  ,container.GetInstance<SetLastScheduleDate>()
                  ,container.GetInstance<DeleteSubEntities<TestSchedule, Note>>()
                  ,container.GetInstance<DeleteSubEntities<TestSchedule, FileAttachment>>()
                  ,container.GetInstance<DeleteLinkedItems<TestSchedule>>()
                  ,container.GetInstance<ProcessImagesInRteFields<TestSchedule>>()
                  ,container.GetInstance<CloneEntityAttributes<TestSchedule>>()
                  ,container.GetInstance<WriteCustomFieldValues<TestSchedule>>()
                  ,container.GetInstance<WriteAudit<TestSchedule>>()
                  ,container.GetInstance<SendNotificationNoHistory<TestSchedule>>() 
                  ,container.GetInstance<SendAlert<TestSchedule>>()

                  );
        }
        /// <summary>
        /// Builds the TestHost validator from the request context plus six check rules. The second
        /// generic argument, int, is the same for every DomainValidator in this file.
        /// </summary>
        private static DomainValidator<TestHost, int> GetValidatorForTestHost(Container container)
        {
                // CheckAccess and CheckCustomFields are written with their full namespaces, which
                // ties each one to its Validation.Rules namespace whatever other imported
                // namespaces contain. CheckDependentEntitiesByHost, CheckFieldsForTestHost,
                // CheckDeptId and CheckHostName are resolved as concrete, non-generic types. To
                // change which checks run, edit this list; the constructor receives the rules in
                // exactly this order.
                return new DomainValidator<TestHost, int>(
                    container.GetInstance<ILorbevelRequestContext>(),
                    container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.IEntity.CheckAccess<TestHost>>()
                 ,container.GetInstance<CheckDependentEntitiesByHost>()
                 ,container.GetInstance<CheckFieldsForTestHost>()
                 ,container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.ICustomSpecificDomainEntity.CheckCustomFields<TestHost>>()
                 ,container.GetInstance<CheckDeptId>()
                 ,container.GetInstance<CheckHostName>()
                    
                    
                    );
        }
        /// <summary>
        /// Passes 17 rules to a new BizLogic&lt;TestHost&gt;. Unlike the project-scoped entities in
        /// this file, it starts with CurrentDeptFilter and IsCreatorFilter instead of
        /// CurrentProjectFilter and an OrComposite.
        /// </summary>
        private static BizLogic<TestHost> GetBizLogicForTestHost(Container container)
        {
             // Besides the shared generic setters, this list includes the host-specific
             // SetHostAssignee, SetSecurityToken and two update rules for test runs and test run
             // items. It ends with SendNotificationForTestHost rather than the generic
             // SendNotificationNoHistory or SendAlert.
             return new BizLogic<TestHost>(
                   container.GetInstance<CurrentDeptFilter<TestHost>>()
                  ,container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.IHasCreator.Filter.IsCreatorFilter<TestHost>>()
                  ,container.GetInstance<SetDateUpdated<TestHost>>()
                  ,container.GetInstance<SetCreateUserId<TestHost>>()
                  ,container.GetInstance<SetDateOpened<TestHost>>()
                  ,container.GetInstance<SetUpdateUserId<TestHost>>()
                  ,container.GetInstance<SetHostAssignee>()
                  ,container.GetInstance<SetSecurityToken>()
                  ,container.GetInstance<DeleteSubEntities<TestHost, Note>>()
                  ,container.GetInstance<DeleteSubEntities<TestHost, FileAttachment>>()
                  ,container.GetInstance<DeleteLinkedItems<TestHost>>()
                  ,container.GetInstance<UpdateTestRunsBeforeDeleteTestHost>()
                  ,container.GetInstance<UpdateTestRunItemsBeforeDeleteTestHost>()
                  ,container.GetInstance<ProcessImagesInRteFields<TestHost>>()
                  ,container.GetInstance<WriteCustomFieldValues<TestHost>>()
                  ,container.GetInstance<WriteAudit<TestHost>>()
                  ,container.GetInstance<SendNotificationForTestHost>()

                  );
        }
        /// <summary>
        /// The Filter validator carries a single check rule after the request context. It has no
        /// CheckAccess rule, unlike the TestHost, Contact and ProjectTask validators.
        /// </summary>
        private static DomainValidator<Filter, int> GetValidatorForFilter(Container container)
        {
                // CheckFieldsForFilter is non-generic, so the container has to create that
                // concrete type directly.
                return new DomainValidator<Filter, int>(
                    container.GetInstance<ILorbevelRequestContext>(),
                    container.GetInstance<CheckFieldsForFilter>()                                       
                    
                    );
        }
        /// <summary>
        /// The Filter pipeline holds exactly one rule, SendNotificationForFilter. There are no
        /// query filters, setters or audit writers for this entity.
        /// </summary>
        private static BizLogic<Filter> GetBizLogicForFilter(Container container)
        {
             // A single argument is still passed through the same constructor that the longer
             // lists use, so BizLogic<Filter> is built the same way as the other entities.
             return new BizLogic<Filter>(
                   container.GetInstance<SendNotificationForFilter>()

                  );
        }
        /// <summary>
        /// The List validator has one rule, CheckListAccess, after the request context. It has no
        /// field, custom-field or status checks.
        /// </summary>
        private static DomainValidator<List, int> GetValidatorForList(Container container)
        {
                // CheckListAccess is used here in place of the generic CheckAccess<T> that the
                // Contact and ProjectTask validators resolve.
                return new DomainValidator<List, int>(
                    container.GetInstance<ILorbevelRequestContext>(),
                    container.GetInstance<CheckListAccess>()                                       
                    
                    );
        }
        /// <summary>
        /// Passes 13 rules to a new BizLogic&lt;List&gt;. This list has no project, department or
        /// owner filter at all.
        /// </summary>
        private static BizLogic<List> GetBizLogicForList(Container container)
        {
             // The List list is the only BizLogic here that resolves SetDateCreated, and it uses
             // the entity-specific StatusTemporalTransitionForList instead of
             // StatusTemporalTransition<T>. Its delete rules come first here, while TestSchedule
             // puts its setters first. Whether that order matters is decided inside BizLogic.
             return new BizLogic<List>(
                   container.GetInstance<DeleteSubEntities<List, Note>>()
                  ,container.GetInstance<DeleteSubEntities<List, FileAttachment>>()
                  ,container.GetInstance<DeleteLinkedItems<List>>()
                  ,container.GetInstance<SetDateUpdated<List>>()
                  ,container.GetInstance<SetDateOpened<List>>()
                  ,container.GetInstance<SetDateCreated<List>>()
                  ,container.GetInstance<SetCreateUserId<List>>()
                  ,container.GetInstance<StatusTemporalTransitionForList>()
                  ,container.GetInstance<ProcessImagesInRteFields<List>>()
                  ,container.GetInstance<WriteAudit<List>>()
                  ,container.GetInstance<WriteCustomFieldValues<List>>()
                  ,container.GetInstance<SendAlert<List>>()
                  ,container.GetInstance<SendNotificationNoHistory<List>>() 

                  );
        }
        /// <summary>
        /// Builds the OrComposite&lt;Contact&gt; from two filters: IsAssigneeFilter&lt;Contact&gt;
        /// and IsOwnerFilter&lt;Contact&gt;. GetBizLogicForContact requests this same closed type
        /// from the container.
        /// </summary>
        private static ZALNETIA.Core.Manager.BizLogic.Rules.Common.Filter.OrComposite<Contact> GetOrCompositeForContact(Container container)
        {
             // OrComposite is written with its full namespace to pin it to the Common.Filter rules
             // namespace. IsOwnerFilter is qualified the same way to tie it to the
             // IHasOwner.Filter namespace.
             return new ZALNETIA.Core.Manager.BizLogic.Rules.Common.Filter.OrComposite<Contact>(
                   container.GetInstance<IsAssigneeFilter<Contact>>()
                  ,container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.IHasOwner.Filter.IsOwnerFilter<Contact>>()

                  );
        }
        /// <summary>
        /// The Contact validator has eight rules after the request context. It uses
        /// CheckCustomFieldsFormat but not CheckCustomFields, which is the reverse of the TestHost
        /// validator.
        /// </summary>
        private static DomainValidator<Contact, int> GetValidatorForContact(Container container)
        {
                // Every rule except the two contact-specific ones is a generic closed over
                // Contact. That means it needs its own resolvable closed type, for example
                // AllowClose<Contact> as distinct from AllowClose<ProjectTask>.
                return new DomainValidator<Contact, int>(
                    container.GetInstance<ILorbevelRequestContext>(),
                    container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.IEntity.CheckAccess<Contact>>()
                 ,container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.Contact.CheckFieldsForContact>()
                 ,container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.Contact.CheckDuplicateEmailForContact>()
                 ,container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.ICustomSpecificDomainEntity.CheckCustomFieldsFormat<Contact>>()
                 ,container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.IHasAssignee.AllowAssign<Contact>>()
                 ,container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.IHasStatusCode.AllowApprove<Contact>>()
                 ,container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.IHasStatusCode.AllowClose<Contact>>()
                 ,container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.IHasFolder.CheckFolderId<Contact>>()
                    
                    
                    );
        }
        /// <summary>
        /// Passes 12 rules to a new BizLogic&lt;Contact&gt;. This is the only project-scoped
        /// pipeline here that has neither SetDateUpdated nor ProcessImagesInRteFields.
        /// </summary>
        private static BizLogic<Contact> GetBizLogicForContact(Container container)
        {
             // The OrComposite<Contact> resolved here has the same type that
             // GetOrCompositeForContact returns. SetProjectFromContext comes right after the two
             // filters, as it does in the ProjectTask list.
             return new BizLogic<Contact>(
                   container.GetInstance<CurrentProjectFilter<Contact>>()
                  ,container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.Common.Filter.OrComposite<Contact>>()
                  ,container.GetInstance<SetProjectFromContext<Contact>>()
                  ,container.GetInstance<SetOwnerUserId<Contact>>()
                  ,container.GetInstance<SetUpdateUserId<Contact>>()
                  ,container.GetInstance<DeleteSubEntities<Contact, Note>>()
                  ,container.GetInstance<DeleteSubEntities<Contact, FileAttachment>>()
                  ,container.GetInstance<DeleteLinkedItems<Contact>>()
                  ,container.GetInstance<StatusTemporalTransition<Contact>>()
                  ,container.GetInstance<WriteAudit<Contact>>()
                  ,container.GetInstance<WriteCustomFieldValues<Contact>>()
                  ,container.GetInstance<SendAlert<Contact>>()

                  );
        }
        /// <summary>
        /// Builds the OrComposite&lt;ProjectTask&gt; from the same two kinds of filter as the
        /// Contact composite, here closed over ProjectTask.
        /// </summary>
        private static ZALNETIA.Core.Manager.BizLogic.Rules.Common.Filter.OrComposite<ProjectTask> GetOrCompositeForProjectTask(Container container)
        {
             // Arguments are passed in this order: the assignee filter first, then the owner
             // filter.
             return new ZALNETIA.Core.Manager.BizLogic.Rules.Common.Filter.OrComposite<ProjectTask>(
                   container.GetInstance<IsAssigneeFilter<ProjectTask>>()
                  ,container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.IHasOwner.Filter.IsOwnerFilter<ProjectTask>>()

                  );
        }
        /// <summary>
        /// The ProjectTask validator is the longest here, with 14 rules after the request context.
        /// It combines access, assignment, status, planning-date, priority, folder and both
        /// custom-field checks.
        /// </summary>
        private static DomainValidator<ProjectTask, int> GetValidatorForProjectTask(Container container)
        {
                // ProjectTask resolves CheckCustomFields and also CheckCustomFieldsFormat. Three
                // status-code rules are present: AllowApprove, AllowClose and
                // AllowChangeStatusCode. Two planning checks cover the actual and the estimated
                // start and finish pairs. The concrete ProjectTask-specific checks are non-generic
                // and are mixed in among the generic ones.
                return new DomainValidator<ProjectTask, int>(
                    container.GetInstance<ILorbevelRequestContext>(),
                    container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.IEntity.CheckAccess<ProjectTask>>()
                 ,container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.IHasAssignee.AllowAssign<ProjectTask>>()
                 ,container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.IHasStatusCode.AllowApprove<ProjectTask>>()
                 ,container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.IHasStatusCode.AllowClose<ProjectTask>>()
                 ,container.GetInstance<CheckShowTimeAsForProjectTask>()
                 ,container.GetInstance<CheckFieldsForProjectTask>()
                 ,container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.ICustomSpecificDomainEntity.CheckCustomFields<ProjectTask>>()
                 ,container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.ICustomSpecificDomainEntity.CheckCustomFieldsFormat<ProjectTask>>()
                 ,container.GetInstance<CheckPriorityCodeForProjectTask>()
                 ,container.GetInstance<CheckStatusCodeForProjectTask>()
                 ,container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.IHasStatusCode.AllowChangeStatusCode<ProjectTask>>()
                 ,container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.IHasPlanning.CheckActStartAndActFinish<ProjectTask>>()
                 ,container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.IHasPlanning.CheckEstStartAndEstFinish<ProjectTask>>()
                 ,container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.IHasFolder.CheckFolderId<ProjectTask>>()
                    
                    
                    );
        }
        /// <summary>
        /// Passes 26 rules to a new BizLogic&lt;ProjectTask&gt;, the longest pipeline in this file.
        /// It adds a task-type filter, a default-value setter and planning calculations on top of
        /// the common rules.
        /// </summary>
        private static BizLogic<ProjectTask> GetBizLogicForProjectTask(Container container)
        {
             // CalcPctCompleteByEstHrsRemaining and CalcEstHrsRemainingByPctComplete are both
             // present, each deriving one planning value from the other, followed by
             // AdjustPlanningValues. Their relative position is the one the constructor receives.
             // There are three audit writers: WriteFastEditAudit, WriteSourceIdNotes and
             // WriteAudit, plus UpdateAuditAfterBulkMoveToProject. Three senders close the list.
             return new BizLogic<ProjectTask>(
                   container.GetInstance<CurrentProjectFilter<ProjectTask>>()
                  ,container.GetInstance<TaskTypeCodeFilterForProjectTask>()
                  ,container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.Common.Filter.OrComposite<ProjectTask>>()
                  ,container.GetInstance<SetDateUpdated<ProjectTask>>()
                  ,container.GetInstance<SetProjectFromContext<ProjectTask>>()
                  ,container.GetInstance<SetOwnerUserId<ProjectTask>>()
                  ,container.GetInstance<SetUpdateUserId<ProjectTask>>()
                  ,container.GetInstance<SetDefaultValuesForSomeFieldsOfProjectTask>()
                  ,container.GetInstance<StatusTemporalTransition<ProjectTask>>()
                  ,container.GetInstance<DeleteSubEntities<ProjectTask, Note>>()
                  ,container.GetInstance<DeleteSubEntities<ProjectTask, FileAttachment>>()
                  ,container.GetInstance<DeleteLinkedItems<ProjectTask>>()
                  ,container.GetInstance<TaskClosed>()
                  ,container.GetInstance<CalcPctCompleteByEstHrsRemaining<ProjectTask>>()
                  ,container.GetInstance<CalcEstHrsRemainingByPctComplete<ProjectTask>>()
                  ,container.GetInstance<AdjustPlanningValues<ProjectTask>>()
                  ,container.GetInstance<ProcessImagesInRteFields<ProjectTask>>()
                  ,container.GetInstance<CloneEntityAttributes<ProjectTask>>()
                  ,container.GetInstance<UpdateAuditAfterBulkMoveToProject<ProjectTask>>()
                  ,container.GetInstance<WriteFastEditAudit<ProjectTask>>()
                  ,container.GetInstance<WriteSourceIdNotes<ProjectTask>>()
                  ,container.GetInstance<WriteAudit<ProjectTask>>()
                  ,container.GetInstance<WriteCustomFieldValues<ProjectTask>>()
                  ,container.GetInstance<SendPlanningStatusChangedNotification<ProjectTask>>()
                  ,container.GetInstance<SendNotificationNoHistory<ProjectTask>>() 
                  ,container.GetInstance<SendAlert<ProjectTask>>()

                  );
        }
        /// <summary>
        /// The CustomField validator has six rules after the request context and no access or
        /// status checks. Each rule is a non-generic type specific to custom fields.
        /// </summary>
        private static DomainValidator<CustomField, int> GetValidatorForCustomField(Container container)
        {
                // This validator's argument list ends without the blank spacing lines the others
                // have, but the constructor call has the same shape: context first, then rules.
                return new DomainValidator<CustomField, int>(
                    container.GetInstance<ILorbevelRequestContext>(),
                    container.GetInstance<CheckFieldsForCustomFields>()
                 ,container.GetInstance<CheckFieldTypeForCustomFields>()
                 ,container.GetInstance<CheckCustomFieldNameIsUnique>()
                 ,container.GetInstance<CheckFieldNumber>()
                 ,container.GetInstance<CheckNumberChangeAllowed>()
                 ,container.GetInstance<CheckCustomSql>()

                  );
        }
        /// <summary>
        /// Passes 15 rules to a new BizLogic&lt;CustomField&gt;. Instead of project or department
        /// filters, it is scoped by CurrentGroupIdFilter and EntityCodeFilter&lt;CustomField&gt;.
        /// </summary>
        private static BizLogic<CustomField> GetBizLogicForCustomField(Container container)
        {
             // SetEntityCodeFromContext and EntityCodeFilter are the generic rules closed over
             // CustomField, and SetUpdateUserId<CustomField> is also generic. All other rules are
             // custom-field-specific types. This list uses WriteAuditForCustomField and
             // SendNotificationForCustomField instead of the generic WriteAudit<T> and
             // SendNotificationNoHistory<T>.
             return new BizLogic<CustomField>(
                   container.GetInstance<CurrentGroupIdFilter>()
                  ,container.GetInstance<EntityCodeFilter<CustomField>>()
                  ,container.GetInstance<SetEntityCodeFromContext<CustomField>>()
                  ,container.GetInstance<SetUpdateUserId<CustomField>>()
                  ,container.GetInstance<SetGroupIdForCustomField>()
                  ,container.GetInstance<SetFieldSizeForCustomField>()
                  ,container.GetInstance<SetLookupNameForCustomField>()
                  ,container.GetInstance<DeleteLookupsForCustomField>()
                  ,container.GetInstance<SetShowOnRunForCustomField>()
                  ,container.GetInstance<UpdateGridsAfterDeleteCustomField>()
                  ,container.GetInstance<DeleteShowOnRunForCustomField>()
                  ,container.GetInstance<MoveCustomFieldData>()
                  ,container.GetInstance<UpdateGridsAfterNumberChange>()
                  ,container.GetInstance<WriteAuditForCustomField>()
                  ,container.GetInstance<SendNotificationForCustomField>()

                  );
        }
        /// <summary>
        /// The ExploratoryTest validator has seven rules after the request context. It opens with
        /// CheckTestReadAccess&lt;ExploratoryTest&gt; instead of the CheckAccess&lt;T&gt; used by
        /// the TestHost, Contact and ProjectTask validators.
        /// </summary>
        private static DomainValidator<ExploratoryTest, int> GetValidatorForExploratoryTest(Container container)
        {
                // CheckReleaseId and CheckTestConfigId are written with their full namespaces and
                // closed over ExploratoryTest. CheckFieldsForExploratoryTest,
                // CheckStatusCodeForExploratoryTest and CheckSourceTestIdForExploratoryTest are
                // concrete types. No BizLogic factory for ExploratoryTest appears in this file.
                return new DomainValidator<ExploratoryTest, int>(
                    container.GetInstance<ILorbevelRequestContext>(),
                    container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.IEntity.CheckTestReadAccess<ExploratoryTest>>()
                 ,container.GetInstance<CheckFieldsForExploratoryTest>()
                 ,container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.ICustomSpecificDomainEntity.CheckCustomFields<ExploratoryTest>>()
                 ,container.GetInstance<CheckStatusCodeForExploratoryTest>()
                 ,container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.IHasReleaseId.CheckReleaseId<ExploratoryTest>>()
                 ,container.GetInstance<CheckSourceTestIdForExploratoryTest>()
                 ,container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.IHasTestConfigId.CheckTestConfigId<ExploratoryTest>>()
                    
                    
                    );
        }
    }
}
