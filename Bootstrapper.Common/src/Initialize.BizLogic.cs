/*
 * Registers the business-logic and validation rule classes for each domain entity, plus the email
 * alert services, with a SimpleInjector container so they can later be resolved by type. All of it
 * happens in one method that only records registrations; the only code that runs at resolution
 * time is the factory delegate that assembles OrComposite<Test> from three filters registered
 * here. Most rules are generic and registered once per closed entity type, so the entities a rule
 * covers are exactly the closed types written out here. A minority use RegisterSingleton, and the
 * rest go through RegisterForScope, with the lifestyle chosen per closed type.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Business.Email;
using ZALNETIA.Core.Contracts.Business.Email;
using ZALNETIA.Core.Contracts.Manager.BizLogic;
using ZALNETIA.Core.Manager.BizLogic;
using ZALNETIA.Core.Manager.BizLogic.Rules.Audit.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.Automation.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.Common.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.Common.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.CustomField.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.CustomField.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.CustomField.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.Defect.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.Defect.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.Dept.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.EmailAlert.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.EmailAlert.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.EmailAlert.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.EmailTemplate.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.ExploratoryTest.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.ExploratoryTestStep.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.FastEditAudit.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.FileAttachment.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.FileAttachment.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.Filter.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.Folder.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.Folder.Pre.BeforeDelete;
using ZALNETIA.Core.Manager.BizLogic.Rules.Folder.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IAppCodeSpecificEntity.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IAppCodeSpecificEntity.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.ICustomSpecificDomainEntity.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.IDeptSpecificDomainEntity.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IDeptSpecificDomainEntity.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IEmbeddedDomainEntity.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IEmbeddedDomainEntity.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.IEntityCodeSpecificEntity.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IEntityCodeSpecificEntity.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasAssignee.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasAssignee.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasCreator.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasCreator.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasDateCreated.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasDateOpened.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasDateUpdated.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasFKId.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasOwner.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasOwner.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasPlanning.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasPlanning.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasStatusCode.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasTestId.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasTestId.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasTestRunId.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasTitle.PrePost;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasUpdateUserId.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasUserId.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasUserId.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IIdentifiableEntity.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.IIdentifiableEntity.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IProjectSpecificDomainEntity.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IProjectSpecificDomainEntity.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.Integration.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.Integration.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.Integration.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.LinkedItem.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.LinkedItem.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.ListCustomField.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.ListCustomField.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.ListManagerEntity.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.ListManagerEntity.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.ListManagerEntity.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.List.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.Note.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.Note.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.Person.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.Person.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.ProjectTask.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.ProjectTask.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.Project.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.Project.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.Project.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.Release.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.Release.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.Requirement.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.Requirement.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.SharedReport.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.SsoSetting.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.Test.BeforeDelete;
using ZALNETIA.Core.Manager.BizLogic.Rules.Test.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestConfiguration.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestHost.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestHost.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestSchedule.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestStep.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestStep.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestToken.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.Workflow.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.Workflow.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.Workflow.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.ColumnWorkflow.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.ColumnWorkflow.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.WorkHour.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.WorkHour.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestRunItem.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestRunItem.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestRunResult.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestRunResult.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestRunResult.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestRun.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestRun.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestSet.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestSetItem.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestSetItem.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestSetItem.PrePost;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestSetItem.Pre;
using ZALNETIA.Core.Manager.Validation.Rules.Automation;
using ZALNETIA.Core.Manager.Validation.Rules.ColumnWorkflow;
using ZALNETIA.Core.Manager.Validation.Rules.Contact;
using ZALNETIA.Core.Manager.Validation.Rules.CustomField;
using ZALNETIA.Core.Manager.Validation.Rules.Defect;
using ZALNETIA.Core.Manager.Validation.Rules.EmailAlert;
using ZALNETIA.Core.Manager.Validation.Rules.EmailTemplate;
using ZALNETIA.Core.Manager.Validation.Rules.ExploratoryTest;
using ZALNETIA.Core.Manager.Validation.Rules.ExploratoryTestStep;
using ZALNETIA.Core.Manager.Validation.Rules.FileAttachment;
using ZALNETIA.Core.Manager.Validation.Rules.Filter;
using ZALNETIA.Core.Manager.Validation.Rules.Folder;
using ZALNETIA.Core.Manager.Validation.Rules.IEmbeddedDomainEntity;
using ZALNETIA.Core.Manager.Validation.Rules.IEntity;
using ZALNETIA.Core.Manager.Validation.Rules.IEntityCodeSpecificEntity;
using ZALNETIA.Core.Manager.Validation.Rules.IHasAssignee;
using ZALNETIA.Core.Manager.Validation.Rules.IHasFolder;
using ZALNETIA.Core.Manager.Validation.Rules.IHasHostId;
using ZALNETIA.Core.Manager.Validation.Rules.IHasPlanning;
using ZALNETIA.Core.Manager.Validation.Rules.IHasReleaseId;
using ZALNETIA.Core.Manager.Validation.Rules.IHasStatusCode;
using ZALNETIA.Core.Manager.Validation.Rules.IHasTestConfigId;
using ZALNETIA.Core.Manager.Validation.Rules.IHasTestId;
using ZALNETIA.Core.Manager.Validation.Rules.IHasTestRunId;
using ZALNETIA.Core.Manager.Validation.Rules.IHasTestSetId;
using ZALNETIA.Core.Manager.Validation.Rules.ICustomSpecificDomainEntity;
using ZALNETIA.Core.Manager.Validation.Rules.Integration;
using ZALNETIA.Core.Manager.Validation.Rules.IntegrationType;
using ZALNETIA.Core.Manager.Validation.Rules.LinkedItem;
using ZALNETIA.Core.Manager.Validation.Rules.ListCustomField;
using ZALNETIA.Core.Manager.Validation.Rules.List;
using ZALNETIA.Core.Manager.Validation.Rules.Note;
using ZALNETIA.Core.Manager.Validation.Rules.Person;
using ZALNETIA.Core.Manager.Validation.Rules.Project;
using ZALNETIA.Core.Manager.Validation.Rules.ProjectTask;
using ZALNETIA.Core.Manager.Validation.Rules.Release;
using ZALNETIA.Core.Manager.Validation.Rules.Requirement;
using ZALNETIA.Core.Manager.Validation.Rules.SsoSetting;
using ZALNETIA.Core.Manager.Validation.Rules.TestConfiguration;
using ZALNETIA.Core.Manager.Validation.Rules.TestHost;
using ZALNETIA.Core.Manager.Validation.Rules.TestRunItem;
using ZALNETIA.Core.Manager.Validation.Rules.TestRun;
using ZALNETIA.Core.Manager.Validation.Rules.TestRunResult;
using ZALNETIA.Core.Manager.Validation.Rules.TestSchedule;
using ZALNETIA.Core.Manager.Validation.Rules.TestSet;
using ZALNETIA.Core.Manager.Validation.Rules.TestSetItem;
using ZALNETIA.Core.Manager.Validation.Rules.TestStep;
using ZALNETIA.Core.Manager.Validation.Rules.Test;
using ZALNETIA.Core.Manager.Validation.Rules.WorkHour;
using Connector = ZALNETIA.Common.Domain.Connector;
using Security = ZALNETIA.Common.Domain.Security;
using SimpleInjector;

namespace Bootstrapper.Common
{
    public static partial class Initialize
    {
        /// <summary>
        /// Fills the container passed in and returns nothing. It must run before the container
        /// resolves its first instance, because SimpleInjector locks the container at that point
        /// and rejects later registrations. Within the method, the order of registrations does not
        /// change what is built for a type, so groups can be moved. Every closed type a consumer
        /// asks for must appear exactly once. Registering the same closed type twice throws unless
        /// overriding is enabled in the container options, so check the whole method before adding
        /// a line.
        /// </summary>
        private static void BizLogic(Container container)
        {
            // Defect group. Four rules here are singletons: SetDateCreated, SetDateOpened and the
            // two planning calculators. SimpleInjector keeps one instance of each for the
            // container's lifetime and hands it to every caller, so any field such a class keeps
            // is shared by all requests. When the container is verified, a singleton that depends
            // on a shorter-lived registration is reported as a lifestyle mismatch, so moving a
            // rule to RegisterSingleton is only sound if its dependencies are singletons too.
            container.RegisterSingleton<SetDateCreated<Defect>>();
            // Lifestyle belongs to the closed type, not the generic rule. SetDateUpdated<Defect>
            // goes through RegisterForScope while SetDateCreated<Defect> above is a singleton.
            // SetDateCreated<Project> further down is not a singleton. Changing one closed type's
            // lifestyle leaves the same rule for other entities untouched.
            container.RegisterForScope<SetDateUpdated<Defect>>();
            container.RegisterSingleton<SetDateOpened<Defect>>();
            // CalcEstHrsRemainingByPctComplete and CalcPctCompleteByEstHrsRemaining are registered
            // as a pair for Defect, Requirement, ProjectTask and TestSet. For Defect and
            // Requirement both are singletons. For ProjectTask and TestSet both go through
            // RegisterForScope. Register both closed types when adding a new entity, so the two
            // directions of the calculation stay available together.
            container.RegisterSingleton<CalcEstHrsRemainingByPctComplete<Defect>>();
            // AdjustPlanningValues is registered for Defect, Requirement, ProjectTask and TestSet.
            // SendPlanningStatusChangedNotification is registered for the first three of those
            // only. Each is a separate closed type, so an entity gets the notification rule only
            // if its own closed type is listed.
            container.RegisterForScope<AdjustPlanningValues<Defect>>();
            container.RegisterForScope<SendPlanningStatusChangedNotification<Defect>>();
            container.RegisterSingleton<CalcPctCompleteByEstHrsRemaining<Defect>>();
            // The user-stamping setters SetCreateUserId, SetOwnerUserId and SetUpdateUserId are
            // three independent registrations. An entity gains owner stamping, for example, only
            // when SetOwnerUserId of that entity type is listed in its group.
            container.RegisterForScope<SetCreateUserId<Defect>>();
            container.RegisterForScope<SetOwnerUserId<Defect>>();
            container.RegisterForScope<SetUpdateUserId<Defect>>();
            // WriteAudit and WriteAuditAsync are different classes, and Defect registers both.
            // Most audited entities here do the same. Project, Folder, Contact, List, WorkHour and
            // the two person types register WriteAudit without the async variant. LinkedItem,
            // CustomField and TestRun use their own audit classes instead of the generic pair.
            container.RegisterForScope<WriteAudit<Defect>>();
            container.RegisterForScope<WriteAuditAsync<Defect>>();
            // SendNotificationForDefect takes no type argument, so it is a single registration
            // with no per-entity counterparts. Other entities have their own named notification
            // classes or the generic SendNotificationNoHistory.
            container.RegisterForScope<SendNotificationForDefect>();
            container.RegisterForScope<WriteCustomFieldValues<Defect>>();
            // The four status-change rules DefectResolved, DefectUnresolved, DefectClosed and
            // DefectUnclosed are registered in the Defect group only. The closest counterparts
            // elsewhere are RequirementClosed in the Requirement group and TaskClosed in the
            // ProjectTask group, one each.
            container.RegisterForScope<DefectResolved>();
            container.RegisterForScope<DefectUnresolved>();
            container.RegisterForScope<DefectClosed>();
            container.RegisterForScope<DefectUnclosed>();
            // StatusTemporalTransition is closed over Defect, Requirement, Release, Test, Contact,
            // ProjectTask, TestSet and ProjectPlan. The List group uses the non-generic
            // StatusTemporalTransitionForList instead of a closed List type.
            container.RegisterForScope<StatusTemporalTransition<Defect>>();
            container.RegisterForScope<SetAssigneeByStatus<Defect>>();
            // ProcessImagesInRteFields is registered per entity.
            // CopyEmbeddedAttachmentsInRteFields is non-generic and appears once in this method.
            // Its place in the Defect group is only where it is written: the container holds one
            // registration for it, available to any consumer.
            container.RegisterForScope<ProcessImagesInRteFields<Defect>>();
            container.RegisterForScope<CopyEmbeddedAttachmentsInRteFields>();
            // DeleteSubEntities takes the parent entity and the child type as two type arguments,
            // so each pair is its own registration. Defect, Requirement, Release, Test,
            // TestConfiguration, Contact, ProjectTask, TestSet, TestSchedule, TestHost and List
            // each register the Note and FileAttachment variants together with DeleteLinkedItems.
            // TestRunResult and ExploratoryTest register only the FileAttachment variant.
            container.RegisterForScope<DeleteSubEntities<Defect, Note>>();
            container.RegisterForScope<DeleteSubEntities<Defect, FileAttachment>>();
            container.RegisterForScope<DeleteLinkedItems<Defect>>();
            // The project filter and the three ownership filters for assignee, owner and creator
            // are registered as separate types. Only Test also gets a composite that combines the
            // ownership filters. For Defect, anything that needs several of them resolves each one
            // on its own.
            container.RegisterForScope<CurrentProjectFilter<Defect>>();
            container.RegisterForScope<IsAssigneeFilter<Defect>>();
            container.RegisterForScope<IsOwnerFilter<Defect>>();
            container.RegisterForScope<IsCreatorFilter<Defect>>();
            // The validation rules below come from the Validation.Rules namespaces, not
            // BizLogic.Rules. In this method they are registered the same way as the business
            // rules; it only makes them resolvable and does not decide when or in what order they
            // run. The code checks that follow take no type argument and are registered only in
            // this group.
            container.RegisterForScope<CheckFieldsForDefect>();
            container.RegisterForScope<CheckCustomFields<Defect>>();
            // AllowClose, AllowApprove and AllowAssign are registered for Defect, Requirement,
            // Contact and ProjectTask. Test registers AllowAssign alone, and the other entity
            // groups register none of the three.
            container.RegisterForScope<AllowClose<Defect>>();
            container.RegisterForScope<AllowApprove<Defect>>();
            container.RegisterForScope<AllowAssign<Defect>>();
            container.RegisterForScope<CheckAccess<Defect>>();
            container.RegisterForScope<CheckStatusCodeForDefect>();
            container.RegisterForScope<CheckSeverityCode>();
            container.RegisterForScope<CheckPriorityCode>();
            container.RegisterForScope<CheckSoftwareVersionCode>();
            container.RegisterForScope<CheckHowFoundCode>();
            container.RegisterForScope<CheckModuleCode>();
            container.RegisterForScope<CheckFunctionalAreaCode>();
            container.RegisterForScope<CheckIssueCode>();
            container.RegisterForScope<CheckResolutionCode>();
            // CheckFolderId is closed over Defect, Requirement, Release, Test, TestConfiguration,
            // Contact, ProjectTask and TestSet. The date-range checks CheckActStartAndActFinish
            // and CheckEstStartAndEstFinish are registered for Defect, Requirement, ProjectTask
            // and TestSet.
            container.RegisterForScope<CheckFolderId<Defect>>();
            container.RegisterForScope<CheckActStartAndActFinish<Defect>>();
            container.RegisterForScope<CheckEstStartAndEstFinish<Defect>>();
            container.RegisterForScope<CheckCustomFieldsFormat<Defect>>();
            // AllowChangeStatusCode is registered for Defect, Requirement, Release, Test,
            // ProjectTask and TestSet. An entity outside that list has no closed type of this rule
            // in the container.
            container.RegisterForScope<AllowChangeStatusCode<Defect>>();

            // Note group, with SetDateCreated as its only singleton. Note and FileAttachment share
            // a set of closed rules: SetFKIdFromContext, CheckEntityCodeWithContext,
            // ParentEntityInfoFilter, ParentEntityExists, UpdateParent, CheckOwnerOnlyAccess and
            // CheckParentAccess. Apart from those, each has its own sequence, type-code and
            // content checks. A rule added to one of these child types usually needs a closed
            // registration for the other to keep the two matching.
            container.RegisterSingleton<SetDateCreated<Note>>();
            container.RegisterForScope<SetDateUpdated<Note>>();
            container.RegisterForScope<SetNotesTypeCode>();
            container.RegisterForScope<SetUpdateUserId<Note>>();
            container.RegisterForScope<ParentEntityInfoFilter<Note>>();
            container.RegisterForScope<ParentEntityExists<Note>>();
            // SetNoteSeq and SetNotesTypeCode are non-generic and exist only in the Note group.
            // The attachment equivalents are SetAttachmentSeq and SetAttachmentTypeCode.
            container.RegisterForScope<SetNoteSeq>();
            container.RegisterForScope<UpdateParent<Note>>();
            container.RegisterForScope<WriteAudit<Note>>();
            container.RegisterForScope<WriteAuditAsync<Note>>();
            container.RegisterForScope<SendNotificationForNote>();
            container.RegisterForScope<SetFKIdFromContext<Note>>();
            container.RegisterForScope<CheckEntityCodeWithContext<Note>>();
            container.RegisterForScope<CheckNoteDescription>();
            container.RegisterForScope<CheckOwnerOnlyAccess<Note>>();
            container.RegisterForScope<CheckParentAccess<Note>>();

            // Filter is used here as a type argument in the same way as Defect or Note, and it has
            // nothing to do with the rule classes whose names end in Filter. Only three
            // registrations cover it: the generic notification rule, its own notification class
            // and one field check.
            container.RegisterForScope<SendNotificationNoHistory<Filter>>();
            container.RegisterForScope<SendNotificationForFilter>();
            container.RegisterForScope<CheckFieldsForFilter>();

            // Folder group. SetDateCreated and the name and description checks CheckFolderName and
            // CheckFolderDescription are singletons, and the rest go through RegisterForScope.
            // Folder registers both EntityCodeFilter and CurrentProjectFilter, so the two filters
            // are separate registrations of the same entity type.
            container.RegisterForScope<SetUpdateUserId<Folder>>();
            container.RegisterForScope<SetOwnerUserId<Folder>>();
            container.RegisterSingleton<SetDateCreated<Folder>>();
            container.RegisterForScope<SetDateUpdated<Folder>>();
            // ClearFolderChildEntities, RemoveChildFolders and the parent-related setters are
            // Folder-only classes. Folder.Pre and Folder.Pre.BeforeDelete are both imported, and
            // each class resolves to whichever of them declares it.
            container.RegisterForScope<ClearFolderChildEntities>();
            container.RegisterForScope<RemoveChildFolders>();
            container.RegisterForScope<FillFolderDefaultValues>();
            container.RegisterForScope<SynchronizeFolderIsActive>();
            container.RegisterForScope<SetFolderParentId>();
            container.RegisterForScope<SetFolderParentName>();
            container.RegisterForScope<UpdateFolderParentName>();
            // InvalidateRelatedEntityCache is non-generic and registered once, in the Folder
            // group.
            container.RegisterForScope<InvalidateRelatedEntityCache>();
            container.RegisterForScope<WriteAudit<Folder>>();
            container.RegisterForScope<EntityCodeFilter<Folder>>();
            container.RegisterForScope<CurrentProjectFilter<Folder>>();
            container.RegisterForScope<SendNotificationNoHistory<Folder>>();
            container.RegisterForScope<SetProjectFromContext<Folder>>();
            container.RegisterSingleton<CheckFolderName>();
            container.RegisterSingleton<CheckFolderDescription>();
            container.RegisterForScope<CheckEntityCodeWithContext<Folder>>();
            container.RegisterForScope<CheckFolderAccess>();
            container.RegisterForScope<CheckFolderIsUnique>();
            container.RegisterForScope<CheckFolderParent>();

            // FileAttachment group. SetDateCreated, SetAttachmentDefaultTitle,
            // CheckAttachmentTitle and CheckAttachmentComments are singletons. Because each of
            // those instances is shared for the container's lifetime, any dependency they take has
            // to live at least as long for verification to pass.
            container.RegisterSingleton<SetDateCreated<FileAttachment>>();
            container.RegisterForScope<SetDateUpdated<FileAttachment>>();
            container.RegisterSingleton<SetAttachmentDefaultTitle>();
            container.RegisterForScope<SetAttachmentTypeCode>();
            container.RegisterForScope<SetUpdateUserId<FileAttachment>>();
            container.RegisterForScope<ParentEntityInfoFilter<FileAttachment>>();
            container.RegisterForScope<ParentEntityExists<FileAttachment>>();
            container.RegisterForScope<SetAttachmentSeq>();
            container.RegisterForScope<UpdateParent<FileAttachment>>();
            container.RegisterForScope<WriteAudit<FileAttachment>>();
            container.RegisterForScope<WriteAuditAsync<FileAttachment>>();
            container.RegisterForScope<SendNotificationForAttachment>();
            container.RegisterForScope<SetFKIdFromContext<FileAttachment>>();
            // AdjustAttachmentFileName, SetAttachmentFileFormatCode and
            // SetAttachmentProjectAndDept are attachment-specific classes without type arguments,
            // so each appears once in the container.
            container.RegisterForScope<AdjustAttachmentFileName>();
            container.RegisterForScope<SetAttachmentFileFormatCode>();
            container.RegisterForScope<SetAttachmentProjectAndDept>();
            container.RegisterSingleton<CheckAttachmentTitle>();
            container.RegisterSingleton<CheckAttachmentComments>();
            container.RegisterForScope<CheckEntityCodeWithContext<FileAttachment>>();
            // CheckAttachmentFileName and CheckAttachmentFileNameIsUnique are two separate
            // registrations. Keeping both means both are resolvable.
            container.RegisterForScope<CheckAttachmentFileName>();
            container.RegisterForScope<CheckAttachmentFileNameIsUnique>();
            container.RegisterForScope<CheckOwnerOnlyAccess<FileAttachment>>();
            container.RegisterForScope<CheckParentAccess<FileAttachment>>();
            // CheckAttachmentForTestStep is registered in the FileAttachment group. It is a single
            // non-generic registration and is not repeated in the TestStep group.
            container.RegisterForScope<CheckAttachmentForTestStep>();

            // Requirement group, laid out like the Defect group with the same four singletons. It
            // adds AutoNumberingTitle, CheckGroupingForRequirement and
            // CheckSubGroupingForRequirement. The Defect-only status rules are replaced here by
            // RequirementClosed.
            container.RegisterSingleton<SetDateCreated<Requirement>>();
            container.RegisterForScope<SetDateUpdated<Requirement>>();
            container.RegisterSingleton<SetDateOpened<Requirement>>();
            container.RegisterSingleton<CalcEstHrsRemainingByPctComplete<Requirement>>();
            container.RegisterForScope<AdjustPlanningValues<Requirement>>();
            container.RegisterForScope<SendPlanningStatusChangedNotification<Requirement>>();
            container.RegisterSingleton<CalcPctCompleteByEstHrsRemaining<Requirement>>();
            container.RegisterForScope<SetCreateUserId<Requirement>>();
            container.RegisterForScope<SetOwnerUserId<Requirement>>();
            container.RegisterForScope<SetUpdateUserId<Requirement>>();
            container.RegisterForScope<DeleteSubEntities<Requirement, Note>>();
            container.RegisterForScope<DeleteSubEntities<Requirement, FileAttachment>>();
            container.RegisterForScope<DeleteLinkedItems<Requirement>>();
            // AutoNumberingTitle takes no type argument and is registered only here.
            container.RegisterForScope<AutoNumberingTitle>();
            container.RegisterForScope<RequirementClosed>();
            container.RegisterForScope<StatusTemporalTransition<Requirement>>();
            container.RegisterForScope<SetAssigneeByStatus<Requirement>>();
            container.RegisterForScope<ProcessImagesInRteFields<Requirement>>();
            container.RegisterForScope<SendNotificationForRequirement>();
            container.RegisterForScope<WriteAudit<Requirement>>();
            container.RegisterForScope<WriteAuditAsync<Requirement>>();
            container.RegisterForScope<WriteCustomFieldValues<Requirement>>();
            container.RegisterForScope<CurrentProjectFilter<Requirement>>();
            container.RegisterForScope<IsAssigneeFilter<Requirement>>();
            container.RegisterForScope<IsOwnerFilter<Requirement>>();
            container.RegisterForScope<IsCreatorFilter<Requirement>>();
            container.RegisterForScope<CheckFieldsForRequirement>();
            container.RegisterForScope<CheckCustomFields<Requirement>>();
            container.RegisterForScope<CheckAccess<Requirement>>();
            container.RegisterForScope<AllowClose<Requirement>>();
            container.RegisterForScope<AllowApprove<Requirement>>();
            container.RegisterForScope<AllowAssign<Requirement>>();
            container.RegisterForScope<CheckStatusCodeForRequirement>();
            container.RegisterForScope<CheckGroupingForRequirement>();
            container.RegisterForScope<CheckSubGroupingForRequirement>();
            container.RegisterForScope<CheckFolderId<Requirement>>();
            container.RegisterForScope<CheckActStartAndActFinish<Requirement>>();
            container.RegisterForScope<CheckEstStartAndEstFinish<Requirement>>();
            container.RegisterForScope<CheckCustomFieldsFormat<Requirement>>();
            container.RegisterForScope<AllowChangeStatusCode<Requirement>>();

            // Connector is a namespace alias declared among the usings for
            // ZALNETIA.Common.Domain.Connector. A using directive for a parent namespace does not
            // bring a nested namespace's types into scope, so the prefix is what lets MappingItem
            // be named. MappingItem gets a singleton SetDateCreated and the same
            // WriteIntegrationAudit rule that is later closed over Integration, Connect and
            // FieldLookupItem.
            container.RegisterSingleton<SetDateCreated<Connector.MappingItem>>();
            container.RegisterForScope<WriteIntegrationAudit<Connector.MappingItem>>();

            // LinkedItem group. CheckIfItemIsLinkedToItself and CheckLinkedItemLinkType are
            // singletons. Auditing for links goes through WriteAuditForLink rather than a closed
            // WriteAudit.
            container.RegisterForScope<SetDateUpdated<LinkedItem>>();
            container.RegisterSingleton<CheckIfItemIsLinkedToItself>();
            container.RegisterSingleton<CheckLinkedItemLinkType>();
            container.RegisterForScope<SetUpdateUserId<LinkedItem>>();
            // ParentEntityExists is closed over LinkedItem as well as Note and FileAttachment.
            // LinkedEntityExists is a separate, non-generic class registered beside it.
            container.RegisterForScope<ParentEntityExists<LinkedItem>>();
            container.RegisterForScope<LinkedEntityExists>();
            container.RegisterForScope<CheckLinkedItemIsUnique>();
            container.RegisterForScope<ParentEntityInfoFilter<LinkedItem>>();
            container.RegisterForScope<CurrentProjectFilter<LinkedItem>>();
            container.RegisterForScope<SendNotificationNoHistory<LinkedItem>>();
            // UpdateLinkParents and CheckTraceabilityAccess take no type argument and are
            // registered only in this group.
            container.RegisterForScope<UpdateLinkParents>();
            container.RegisterForScope<CheckTraceabilityAccess>();
            container.RegisterForScope<WriteAuditForLink>();

            // Release group. Apart from its singleton SetDateCreated, every Release rule goes
            // through RegisterForScope. It registers both WriteAudit and WriteAuditAsync, and both
            // SendNotificationNoHistory<Release> and, further down, SendAlert and SendAlertAsync
            // for Release.
            container.RegisterSingleton<SetDateCreated<Release>>();
            container.RegisterForScope<SetDateUpdated<Release>>();
            container.RegisterForScope<SetOwnerUserId<Release>>();
            container.RegisterForScope<SetUpdateUserId<Release>>();
            container.RegisterForScope<WriteCustomFieldValues<Release>>();
            container.RegisterForScope<CurrentProjectFilter<Release>>();
            container.RegisterForScope<SetProjectFromContext<Release>>();
            container.RegisterForScope<IsAssigneeFilter<Release>>();
            container.RegisterForScope<IsOwnerFilter<Release>>();
            container.RegisterForScope<IsCreatorFilter<Release>>();
            container.RegisterForScope<SendNotificationNoHistory<Release>>();
            container.RegisterForScope<SetCreateUserId<Release>>();
            // SetReleaseId, SetSeqNumForRelease, RecalculateSeqNums, SetIsActive,
            // UpdateReleaseStats and RemoveChildReleases are non-generic. Although some of those
            // names are general, this method registers each of them once, in this group only.
            container.RegisterForScope<SetReleaseId>();
            container.RegisterForScope<SetSeqNumForRelease>();
            container.RegisterForScope<RecalculateSeqNums>();
            container.RegisterForScope<SetIsActive>();
            container.RegisterForScope<UpdateReleaseStats>();
            container.RegisterForScope<RemoveChildReleases>();
            container.RegisterForScope<DeleteSubEntities<Release, Note>>();
            container.RegisterForScope<DeleteSubEntities<Release, FileAttachment>>();
            container.RegisterForScope<DeleteLinkedItems<Release>>();
            container.RegisterForScope<WriteAudit<Release>>();
            container.RegisterForScope<WriteAuditAsync<Release>>();
            container.RegisterForScope<StatusTemporalTransition<Release>>();
            container.RegisterForScope<SetAssigneeByStatus<Release>>();
            container.RegisterForScope<ProcessImagesInRteFields<Release>>();
            // CheckReleaseAllowDelete, CheckReleaseLinkedTestRuns, CheckReleaseParent,
            // CheckReleaseNameIsUnique and CheckReleaseTypeForUpdateOperation are Release-only
            // classes from the Release validation namespace.
            container.RegisterForScope<CheckReleaseAllowDelete>();
            container.RegisterForScope<CheckReleaseLinkedTestRuns>();
            container.RegisterForScope<CheckFieldsForRelease>();
            container.RegisterForScope<CheckCustomFields<Release>>();
            container.RegisterForScope<CheckAccess<Release>>();
            container.RegisterForScope<CheckFolderId<Release>>();
            container.RegisterForScope<CheckReleaseParent>();
            container.RegisterForScope<CheckReleaseNameIsUnique>();
            container.RegisterForScope<CheckStatusCodeForRelease>();
            container.RegisterForScope<CheckReleaseTypeForUpdateOperation>();
            container.RegisterForScope<CheckCustomFieldsFormat<Release>>();
            container.RegisterForScope<AllowChangeStatusCode<Release>>();

            // Audit group, with a singleton SetDateCreated. The three context setters
            // SetEntityCodeFromContext, SetProjectFromContext and SetFKIdFromContext are closed
            // over Audit. Audit uses AuditProjectFilter where most entities here register
            // CurrentProjectFilter.
            container.RegisterSingleton<SetDateCreated<Audit>>();
            container.RegisterForScope<SetUpdateUserId<Audit>>();
            container.RegisterForScope<SetEntityCodeFromContext<Audit>>();
            container.RegisterForScope<SetProjectFromContext<Audit>>();
            container.RegisterForScope<ParentEntityInfoFilter<Audit>>();
            container.RegisterForScope<AuditProjectFilter>();
            container.RegisterForScope<SetFKIdFromContext<Audit>>();
            // FastEditAudit gets two different filter classes, EntityCodeFilter and
            // AuditEntityCodeFilter, each closed over it. These are distinct registrations.
            // FilterBySourceOrDestinationId, registered next, is a single non-generic class.
            container.RegisterForScope<EntityCodeFilter<FastEditAudit>>();
            container.RegisterForScope<AuditEntityCodeFilter<FastEditAudit>>();
            container.RegisterForScope<FilterBySourceOrDestinationId>();

            // SendAlertAsync and SendAlert are distinct classes registered as a pair for eight
            // entity types: Defect, Requirement, Test, Release, TestSet, ProjectTask, TestSchedule
            // and List. Contact registers SendAlert alone in its own group. An entity that needs
            // both must list both closed types.
            container.RegisterForScope<SendAlertAsync<Defect>>();
            container.RegisterForScope<SendAlert<Defect>>();
            container.RegisterForScope<SendAlertAsync<Requirement>>();
            container.RegisterForScope<SendAlert<Requirement>>();
            container.RegisterForScope<SendAlertAsync<Test>>();
            container.RegisterForScope<SendAlert<Test>>();
            container.RegisterForScope<SendAlertAsync<Release>>();
            container.RegisterForScope<SendAlert<Release>>();
            container.RegisterForScope<SendAlertAsync<TestSet>>();
            container.RegisterForScope<SendAlert<TestSet>>();
            container.RegisterForScope<SendAlertAsync<ProjectTask>>();
            container.RegisterForScope<SendAlert<ProjectTask>>();
            container.RegisterForScope<SendAlertAsync<TestSchedule>>();
            container.RegisterForScope<SendAlert<TestSchedule>>();
            container.RegisterForScope<SendAlertAsync<List>>();
            container.RegisterForScope<SendAlert<List>>();

            // Project group. Every Project registration goes through RegisterForScope, including
            // SetDateCreated<Project>, which is a singleton for other entities. Project uses
            // CurrentDeptFilter and ContextAllowedProjectsFilter where child entities use
            // CurrentProjectFilter, and SetDeptId is closed over Project.
            container.RegisterForScope<CurrentDeptFilter<Project>>();
            container.RegisterForScope<ContextAllowedProjectsFilter>();
            container.RegisterForScope<SetDeptId<Project>>();
            container.RegisterForScope<SetDateCreated<Project>>();
            container.RegisterForScope<SetDateUpdated<Project>>();
            container.RegisterForScope<SetUpdateUserId<Project>>();
            container.RegisterForScope<SetProjectFields>();
            // AddSecurityForNewProject, CreateGridsForDeptEntities, CheckProjectNameIsUnique,
            // CheckLastProjectDelete and CheckEditionMaxProjects are Project-only classes without
            // type arguments.
            container.RegisterForScope<AddSecurityForNewProject>();
            container.RegisterForScope<CreateGridsForDeptEntities>();
            container.RegisterForScope<WriteAudit<Project>>();
            container.RegisterForScope<WriteCustomFieldValues<Project>>();
            container.RegisterForScope<CheckProjectNameIsUnique>();
            container.RegisterForScope<CheckLastProjectDelete>();
            container.RegisterForScope<CheckEditionMaxProjects>();

            // Unlike the rule registrations, these map an interface to an implementation, so a
            // consumer asks for the interface and receives the class named second.
            // RazorPageGenerator is the only singleton among them. The scoped alert classes may
            // depend on it without a lifestyle mismatch. The reverse does not hold: if
            // RazorPageGenerator took one of the scoped services, a verified container would
            // report it.
            container.RegisterSingleton<IRazorPageGenerator, RazorPageGenerator>();
            container.RegisterForScope<IAlertBodyGenerator, AlertBodyRazorGenerator>();
            container.RegisterForScope<IAlertSubjectGenerator, AlertSubjectGenerator>();
            // AlertGenerator and TestRunAlertGenerator are bound to different interfaces,
            // IAlertGenerator and ITestRunAlertGenerator, so the two can be injected separately.
            // ILinkGenerator is bound in the same block to LinkGenerator.
            container.RegisterForScope<IAlertGenerator, AlertGenerator>();
            container.RegisterForScope<ITestRunAlertGenerator, TestRunAlertGenerator>();
            container.RegisterForScope<IAlertRecipientProvider, AlertRecipientProvider>();
            container.RegisterForScope<IAlertSender, AlertSender>();
            container.RegisterForScope<ILinkGenerator, LinkGenerator>();

            // Test group. The three ownership filters are registered individually first so they
            // can be resolved on their own. The composite below obtains them from the container
            // when it is built, not while this method runs, so they must be registered somewhere
            // in this method by the time the container locks.
            container.RegisterForScope<IsAssigneeFilter<Test>>();
            container.RegisterForScope<IsOwnerFilter<Test>>();
            container.RegisterForScope<IsCreatorFilter<Test>>();
            // The factory delegate captures container and calls GetInstance for each filter, so
            // each filter is created according to its own registration. The composite receives
            // them in the order assignee, owner, creator. SimpleInjector cannot see dependencies
            // fetched inside a delegate the way it sees constructor parameters, so its diagnostics
            // do not analyse this graph. Adding a filter to the composite means registering it and
            // adding it to this argument list.
            container.RegisterForScope<OrComposite<Test>>(() => new OrComposite<Test>(container.GetInstance<IsAssigneeFilter<Test>>(),
                                                                                      container.GetInstance<IsOwnerFilter<Test>>(),
                                                                                      container.GetInstance<IsCreatorFilter<Test>>()));
            // Every Test rule, including SetDateCreated<Test>, goes through RegisterForScope.
            container.RegisterForScope<CurrentProjectFilter<Test>>();
            container.RegisterForScope<SetCreateUserId<Test>>();
            container.RegisterForScope<SetDateCreated<Test>>();
            container.RegisterForScope<SetDateUpdated<Test>>();
            container.RegisterForScope<SetOwnerUserId<Test>>();
            container.RegisterForScope<SetUpdateUserId<Test>>();
            container.RegisterForScope<SetProjectFromContext<Test>>();
            container.RegisterForScope<WriteCustomFieldValues<Test>>();
            container.RegisterForScope<WriteAudit<Test>>();
            container.RegisterForScope<WriteAuditAsync<Test>>();
            container.RegisterForScope<DeleteSubEntities<Test, Note>>();
            container.RegisterForScope<DeleteSubEntities<Test, FileAttachment>>();
            container.RegisterForScope<DeleteLinkedItems<Test>>();
            // Test is the only parent that also registers DeleteSubEntities with CustomFieldValues
            // as the child type, in addition to the Note and FileAttachment variants it shares
            // with the other parent entities.
            container.RegisterForScope<DeleteSubEntities<Test, CustomFieldValues>>();
            // RemoveTestVersionHistory, RemoveTestSteps and RemoveTestAutomations are Test-only,
            // non-generic classes. The Test.BeforeDelete namespace imported above is one source of
            // these names.
            container.RegisterForScope<RemoveTestVersionHistory>();
            container.RegisterForScope<RemoveTestSteps>();
            container.RegisterForScope<RemoveTestAutomations>();
            container.RegisterForScope<CheckFieldsForTest>();
            container.RegisterForScope<CheckCustomFields<Test>>();
            // CheckExecutionType, CheckPriority, CheckStatusCode and CheckTestType have general
            // names but no type arguments. Each is a single registration, written in the Test
            // group. TestSet uses its own variants, such as CheckExecutionTypeForTestSet.
            container.RegisterForScope<CheckExecutionType>();
            container.RegisterForScope<CheckPriority>();
            container.RegisterForScope<CheckStatusCode>();
            container.RegisterForScope<CheckTestType>();
            container.RegisterForScope<CheckAccess<Test>>();
            container.RegisterForScope<AllowAssign<Test>>();
            container.RegisterForScope<CheckFolderId<Test>>();
            // CheckHostId is closed over Test, TestSetItem, TestRun, TestSchedule and TestRunItem,
            // one registration per entity.
            container.RegisterForScope<CheckHostId<Test>>();
            container.RegisterForScope<CheckCustomFieldsFormat<Test>>();
            container.RegisterForScope<AllowChangeStatusCode<Test>>();
            container.RegisterForScope<SendNotificationNoHistory<Test>>();
            // AddNewTestVersion is registered only here. TestVersion, whose filters and checks
            // appear a few lines further down, registers no setters or audit rules of its own.
            container.RegisterForScope<AddNewTestVersion>();
            container.RegisterForScope<StatusTemporalTransition<Test>>();
            // Test.Post and TestStep.Post are both imported, and each declares a class named
            // InvalidateTestSetItemsCache. An unqualified name would not compile because it is
            // ambiguous. The full name selects the Test version. The TestStep version is a
            // distinct type registered in its own group, so the two registrations do not collide.
            container.RegisterForScope<ZALNETIA.Core.Manager.BizLogic.Rules.Test.Post.InvalidateTestSetItemsCache>();
            container.RegisterForScope<SetAssigneeByStatus<Test>>();
            container.RegisterForScope<ProcessImagesInRteFields<Test>>();

            // Automation group, where SetDateCreated and SetDateOpened are singletons. Automation
            // shares four test-linked rules with TestStep: CheckParentTestAccess, CheckTestId,
            // SetTestFromContext and CurrentTestIdFilter. TestVersion registers three of them, all
            // except SetTestFromContext.
            container.RegisterForScope<IsCreatorFilter<Automation>>();
            container.RegisterSingleton<SetDateCreated<Automation>>();
            container.RegisterSingleton<SetDateOpened<Automation>>();
            container.RegisterForScope<SetUpdateUserId<Automation>>();
            container.RegisterForScope<SetCreateUserId<Automation>>();
            container.RegisterForScope<SetDateUpdated<Automation>>();
            // Automation.Pre and TestStep.Pre both declare DeleteAttachments and are both
            // imported, so each registration names its namespace in full. The two are separate
            // types and both stay registered.
            container.RegisterForScope<ZALNETIA.Core.Manager.BizLogic.Rules.Automation.Pre.DeleteAttachments>();
            container.RegisterForScope<CheckFieldsForAutomation>();
            container.RegisterForScope<CheckAgent>();
            container.RegisterForScope<CheckReportType>();
            container.RegisterForScope<CheckAccess<Automation>>();
            container.RegisterForScope<CheckParentTestAccess<Automation>>();
            container.RegisterForScope<WriteAudit<Automation>>();
            container.RegisterForScope<WriteAuditAsync<Automation>>();
            container.RegisterForScope<CheckTestId<Automation>>();
            // UpdateAttachments takes no type argument and is registered only in the Automation
            // group.
            container.RegisterForScope<UpdateAttachments>();
            container.RegisterForScope<SetTestFromContext<Automation>>();
            container.RegisterForScope<CurrentTestIdFilter<Automation>>();
            container.RegisterForScope<CurrentProjectFilter<Automation>>();

            // TestStep group, with SetDateCreated as its only singleton. SetTestStepSeq and
            // UpdateSeqForExistingSteps are separate registrations. UpdateIsTokenized and
            // ProcessImagesInTestStepFields are TestStep-specific. The RTE image handling here is
            // a named class, not a closed ProcessImagesInRteFields.
            container.RegisterForScope<CurrentProjectFilter<TestStep>>();
            container.RegisterForScope<SetTestFromContext<TestStep>>();
            container.RegisterSingleton<SetDateCreated<TestStep>>();
            container.RegisterForScope<SetCreateUserId<TestStep>>();
            container.RegisterForScope<SetDateUpdated<TestStep>>();
            container.RegisterForScope<SetUpdateUserId<TestStep>>();
            container.RegisterForScope<SetTestStepSeq>();
            container.RegisterForScope<CurrentTestIdFilter<TestStep>>();
            container.RegisterForScope<ZALNETIA.Core.Manager.BizLogic.Rules.TestStep.Pre.DeleteAttachments>();
            container.RegisterForScope<WriteAudit<TestStep>>();
            container.RegisterForScope<WriteAuditAsync<TestStep>>();
            container.RegisterForScope<UpdateIsTokenized>();
            container.RegisterForScope<UpdateSeqForExistingSteps>();
            // SendAlertAsyncForTest and SendNotificationForTest are non-generic classes registered
            // in the TestStep group. They are not closed types of the SendAlertAsync or
            // SendNotification rules registered elsewhere.
            container.RegisterForScope<SendAlertAsyncForTest>();
            container.RegisterForScope<SendNotificationForTest>();
            container.RegisterForScope<ProcessImagesInTestStepFields>();
            // This is the TestStep.Post class of the same name as the one registered for Test. It
            // is written out in full for the same reason.
            container.RegisterForScope<ZALNETIA.Core.Manager.BizLogic.Rules.TestStep.Post.InvalidateTestSetItemsCache>();
            container.RegisterForScope<CheckFieldsForTestStep>();
            container.RegisterForScope<CheckTestId<TestStep>>();
            container.RegisterForScope<CheckParentTestAccess<TestStep>>();
            // CheckCallToTestId and CheckCallToTestRecursion are separate TestStep-only
            // validations. Both are registered, so either can be resolved without the other.
            container.RegisterForScope<CheckCallToTestId>();
            container.RegisterForScope<CheckCallToTestRecursion>();
            container.RegisterForScope<IsCreatorFilter<TestStep>>();

            // SetTestTokenSeq is the only registration here for test tokens, and it has no type
            // argument.
            container.RegisterForScope<SetTestTokenSeq>();

            // TestVersion gets five registrations in total, all filters and checks. The
            // TestConfiguration group starts directly after them.
            container.RegisterForScope<CurrentProjectFilter<TestVersion>>();
            container.RegisterForScope<CurrentTestIdFilter<TestVersion>>();
            container.RegisterForScope<CheckParentTestAccess<TestVersion>>();
            container.RegisterForScope<CheckTestId<TestVersion>>();
            container.RegisterForScope<CheckAccess<TestVersion>>();
            // TestConfiguration group. All its registrations, including SetDateCreated, go through
            // RegisterForScope. It registers both the generic SendNotificationNoHistory and its
            // own SendNotificationForTestConfiguration, as separate types.
            container.RegisterForScope<CurrentProjectFilter<TestConfiguration>>();
            container.RegisterForScope<IsOwnerFilter<TestConfiguration>>();
            container.RegisterForScope<IsCreatorFilter<TestConfiguration>>();
            container.RegisterForScope<SetDateCreated<TestConfiguration>>();
            container.RegisterForScope<SetDateUpdated<TestConfiguration>>();
            container.RegisterForScope<SetCreateUserId<TestConfiguration>>();
            container.RegisterForScope<SetOwnerUserId<TestConfiguration>>();
            container.RegisterForScope<SetUpdateUserId<TestConfiguration>>();
            container.RegisterForScope<DeleteSubEntities<TestConfiguration, Note>>();
            container.RegisterForScope<DeleteSubEntities<TestConfiguration, FileAttachment>>();
            container.RegisterForScope<DeleteLinkedItems<TestConfiguration>>();
            container.RegisterForScope<ProcessImagesInRteFields<TestConfiguration>>();
            container.RegisterForScope<WriteAudit<TestConfiguration>>();
            container.RegisterForScope<WriteAuditAsync<TestConfiguration>>();
            container.RegisterForScope<WriteCustomFieldValues<TestConfiguration>>();
            container.RegisterForScope<SendNotificationNoHistory<TestConfiguration>>();
            container.RegisterForScope<SendNotificationForTestConfiguration>();
            container.RegisterForScope<CheckFieldsForTestConfiguration>();
            container.RegisterForScope<CheckCustomFields<TestConfiguration>>();
            container.RegisterForScope<CheckAccess<TestConfiguration>>();
            // CheckConfigurationTitleIsUnique, CheckTestRunsUseConfiguration and the resolution,
            // browser and operating-system checks are TestConfiguration-only classes without type
            // arguments.
            container.RegisterForScope<CheckConfigurationTitleIsUnique>();
            container.RegisterForScope<CheckFolderId<TestConfiguration>>();
            container.RegisterForScope<CheckTestRunsUseConfiguration>();
            container.RegisterForScope<CheckResolutionForTestConfiguration>();
            container.RegisterForScope<CheckBrowserForTestConfiguration>();
            container.RegisterForScope<CheckOperatingSystemForTestConfiguration>();

            // Contact group. It registers SendAlert<Contact> without an async pair, WriteAudit
            // without WriteAuditAsync, and the three Allow rules it shares with Defect,
            // Requirement and ProjectTask. CheckDuplicateEmailForContact is a Contact-specific
            // class, separate from the generic CheckDuplicateEmailForPerson used for the person
            // types.
            container.RegisterForScope<CurrentProjectFilter<Contact>>();
            container.RegisterForScope<StatusTemporalTransition<Contact>>();
            container.RegisterForScope<CheckAccess<Contact>>();
            container.RegisterForScope<CheckFieldsForContact>();
            container.RegisterForScope<CheckDuplicateEmailForContact>();
            container.RegisterForScope<CheckCustomFieldsFormat<Contact>>();
            container.RegisterForScope<CheckShowTimeAsForProjectTask>();
            container.RegisterForScope<AllowAssign<Contact>>();
            container.RegisterForScope<AllowApprove<Contact>>();
            container.RegisterForScope<AllowClose<Contact>>();
            container.RegisterForScope<CheckFolderId<Contact>>();
            container.RegisterForScope<WriteCustomFieldValues<Contact>>();
            container.RegisterForScope<IsAssigneeFilter<Contact>>();
            container.RegisterForScope<IsOwnerFilter<Contact>>();
            container.RegisterForScope<SetOwnerUserId<Contact>>();
            container.RegisterForScope<SetUpdateUserId<Contact>>();
            container.RegisterForScope<SetProjectFromContext<Contact>>();
            container.RegisterForScope<SendAlert<Contact>>();
            container.RegisterForScope<DeleteSubEntities<Contact, Note>>();
            container.RegisterForScope<DeleteSubEntities<Contact, FileAttachment>>();
            container.RegisterForScope<DeleteLinkedItems<Contact>>();
            container.RegisterForScope<WriteAudit<Contact>>();

            // ProjectTask group, where every registration uses RegisterForScope.
            // TaskTypeCodeFilterForProjectTask is a second, ProjectTask-only filter alongside the
            // generic CurrentProjectFilter, and SetDefaultValuesForSomeFieldsOfProjectTask is a
            // ProjectTask-only setter.
            container.RegisterForScope<CurrentProjectFilter<ProjectTask>>();
            container.RegisterForScope<TaskTypeCodeFilterForProjectTask>();
            container.RegisterForScope<IsAssigneeFilter<ProjectTask>>();
            container.RegisterForScope<IsOwnerFilter<ProjectTask>>();
            container.RegisterForScope<StatusTemporalTransition<ProjectTask>>();
            container.RegisterForScope<SetProjectFromContext<ProjectTask>>();
            container.RegisterForScope<SetDateUpdated<ProjectTask>>();
            container.RegisterForScope<SetOwnerUserId<ProjectTask>>();
            container.RegisterForScope<SetUpdateUserId<ProjectTask>>();
            container.RegisterForScope<SetDefaultValuesForSomeFieldsOfProjectTask>();
            container.RegisterForScope<TaskClosed>();
            container.RegisterForScope<DeleteSubEntities<ProjectTask, Note>>();
            container.RegisterForScope<DeleteSubEntities<ProjectTask, FileAttachment>>();
            container.RegisterForScope<DeleteLinkedItems<ProjectTask>>();
            container.RegisterForScope<AdjustPlanningValues<ProjectTask>>();
            container.RegisterForScope<SendPlanningStatusChangedNotification<ProjectTask>>();
            // For ProjectTask the two planning calculators go through RegisterForScope, whereas
            // the Defect and Requirement closed types of the same rules are singletons. The choice
            // is per closed type.
            container.RegisterForScope<CalcPctCompleteByEstHrsRemaining<ProjectTask>>();
            container.RegisterForScope<CalcEstHrsRemainingByPctComplete<ProjectTask>>();
            container.RegisterForScope<WriteCustomFieldValues<ProjectTask>>();
            container.RegisterForScope<WriteAudit<ProjectTask>>();
            container.RegisterForScope<WriteAuditAsync<ProjectTask>>();
            container.RegisterForScope<SendNotificationNoHistory<ProjectTask>>();
            container.RegisterForScope<ProcessImagesInRteFields<ProjectTask>>();
            container.RegisterForScope<CheckAccess<ProjectTask>>();
            container.RegisterForScope<AllowAssign<ProjectTask>>();
            container.RegisterForScope<AllowApprove<ProjectTask>>();
            container.RegisterForScope<AllowClose<ProjectTask>>();
            container.RegisterForScope<CheckCustomFieldsFormat<ProjectTask>>();
            container.RegisterForScope<CheckActStartAndActFinish<ProjectTask>>();
            container.RegisterForScope<CheckEstStartAndEstFinish<ProjectTask>>();
            container.RegisterForScope<CheckFolderId<ProjectTask>>();
            container.RegisterForScope<CheckFieldsForProjectTask>();
            container.RegisterForScope<CheckCustomFields<ProjectTask>>();
            // CheckPriorityCodeForProjectTask and CheckStatusCodeForProjectTask are
            // entity-specific checks. The generic AllowChangeStatusCode<ProjectTask> registered
            // after them is a separate type.
            container.RegisterForScope<CheckPriorityCodeForProjectTask>();
            container.RegisterForScope<CheckStatusCodeForProjectTask>();
            container.RegisterForScope<AllowChangeStatusCode<ProjectTask>>();

            // CustomField group. CurrentGroupIdFilter and SetGroupIdForCustomField are
            // non-generic. SetEntityCodeFromContext and EntityCodeFilter are closed over
            // CustomField. Auditing uses WriteAuditForCustomField instead of WriteAudit.
            container.RegisterForScope<CurrentGroupIdFilter>();
            container.RegisterForScope<CheckFieldsForCustomFields>();
            container.RegisterForScope<CheckFieldTypeForCustomFields>();
            container.RegisterForScope<CheckCustomFieldNameIsUnique>();
            container.RegisterForScope<DeleteLookupsForCustomField>();
            container.RegisterForScope<UpdateGridsAfterDeleteCustomField>();
            container.RegisterForScope<WriteAuditForCustomField>();
            container.RegisterForScope<SetFieldSizeForCustomField>();
            container.RegisterForScope<SetLookupNameForCustomField>();
            container.RegisterForScope<SetUpdateUserId<CustomField>>();
            container.RegisterForScope<SetGroupIdForCustomField>();
            container.RegisterForScope<SetEntityCodeFromContext<CustomField>>();
            container.RegisterForScope<EntityCodeFilter<CustomField>>();
            // CheckFieldNumber and CheckCustomSql exist in both the CustomField and
            // ListCustomField validation namespaces, and both namespaces are imported. Each
            // registration therefore spells out its namespace. The CustomField pair here and the
            // ListCustomField pair further down are four distinct registrations.
            container.RegisterForScope<ZALNETIA.Core.Manager.Validation.Rules.CustomField.CheckFieldNumber>();
            container.RegisterForScope<CheckNumberChangeAllowed>();
            container.RegisterForScope<SetShowOnRunForCustomField>();
            container.RegisterForScope<DeleteShowOnRunForCustomField>();
            container.RegisterForScope<ZALNETIA.Core.Manager.Validation.Rules.CustomField.CheckCustomSql>();
            container.RegisterForScope<SendNotificationForCustomField>();
            // MoveCustomFieldData, UpdateGridsAfterNumberChange and CheckNumberChangeAllowed are
            // separate registrations. SetShowOnRunForCustomField and DeleteShowOnRunForCustomField
            // likewise come as a set/delete pair.
            container.RegisterForScope<MoveCustomFieldData>();
            container.RegisterForScope<UpdateGridsAfterNumberChange>();

            // ListManagerEntity group. The create rules for validations, person privileges, grids
            // and preferences have delete counterparts among the Delete registrations below. There
            // are also deletes for lists, custom fields, filters, alerts, attachments and notes,
            // which have no create counterpart in this group.
            container.RegisterForScope<GroupingFilter>();
            container.RegisterForScope<SetListManagerFields>();
            container.RegisterForScope<SetListManagerListTypeCode>();
            container.RegisterForScope<SetListManagerQuickForm>();
            container.RegisterForScope<CreateListManagerValidations>();
            container.RegisterForScope<CreateListManagerPersonPrivs>();
            container.RegisterForScope<CreateListManagerGrids>();
            container.RegisterForScope<CreateListManagerPreferences>();
            container.RegisterForScope<DeleteListManagerGrids>();
            container.RegisterForScope<DeleteListManagerPersonPrivs>();
            container.RegisterForScope<DeleteListManagerValidations>();
            container.RegisterForScope<DeleteListManagerLists>();
            container.RegisterForScope<DeleteListManagerCustomFields>();
            container.RegisterForScope<DeleteListManagerFilters>();
            container.RegisterForScope<DeleteListManagerAlerts>();
            container.RegisterForScope<DeleteListManagerAttachments>();
            container.RegisterForScope<DeleteListManagerNotes>();
            container.RegisterForScope<DeleteListManagerPreferences>();
            container.RegisterForScope<SetDateCreated<ListManagerEntity>>();
            container.RegisterForScope<SetDateUpdated<ListManagerEntity>>();
            // AppCodeFilter is closed over ListManagerEntity, ListAlert and AppSetting. SetAppCode
            // is closed over Alert, ListAlert and AppSetting. The filter and the setter are
            // independent registrations per entity.
            container.RegisterForScope<AppCodeFilter<ListManagerEntity>>();
            container.RegisterForScope<SendNotificationForListManager>();

            // Alert group. Alert and ListAlert share nine closed rules: SetAppCode, SetDeptId,
            // SetEntityCodeFromContext, SetUpdateUserId, SetDateCreated, SetDateUpdated,
            // SetAlertFields, AlertProcessRelatedAlerts and CheckAlertIsUnique. Alert adds
            // EmailAlertsFilter, while ListAlert adds AppCodeFilter and EntityCodeFilter.
            container.RegisterForScope<SetAppCode<Alert>>();
            container.RegisterForScope<SetDeptId<Alert>>();
            container.RegisterForScope<SetEntityCodeFromContext<Alert>>();
            container.RegisterForScope<SetUpdateUserId<Alert>>();
            container.RegisterForScope<SetDateCreated<Alert>>();
            container.RegisterForScope<SetDateUpdated<Alert>>();
            container.RegisterForScope<SetAlertFields<Alert>>();
            container.RegisterForScope<AlertProcessRelatedAlerts<Alert>>();
            container.RegisterForScope<EmailAlertsFilter>();
            container.RegisterForScope<CheckAlertIsUnique<Alert>>();

            container.RegisterForScope<AppCodeFilter<ListAlert>>();
            container.RegisterForScope<EntityCodeFilter<ListAlert>>();
            container.RegisterForScope<SetAppCode<ListAlert>>();
            container.RegisterForScope<SetDeptId<ListAlert>>();
            container.RegisterForScope<SetEntityCodeFromContext<ListAlert>>();
            container.RegisterForScope<SetUpdateUserId<ListAlert>>();
            container.RegisterForScope<SetDateCreated<ListAlert>>();
            container.RegisterForScope<SetDateUpdated<ListAlert>>();
            container.RegisterForScope<SetAlertFields<ListAlert>>();
            container.RegisterForScope<AlertProcessRelatedAlerts<ListAlert>>();
            container.RegisterForScope<CheckAlertIsUnique<ListAlert>>();

            // ListCustomField group. SetDateCreated<ListCustomField> is its only generic rule. The
            // rest are ListCustomField-specific classes, including the namespace-qualified
            // CheckFieldNumber and CheckCustomSql that pair with the CustomField versions above.
            container.RegisterForScope<SetListCustomFieldEntityCode>();
            container.RegisterForScope<ZALNETIA.Core.Manager.Validation.Rules.ListCustomField.CheckFieldNumber>();
            container.RegisterForScope<ZALNETIA.Core.Manager.Validation.Rules.ListCustomField.CheckCustomSql>();
            container.RegisterForScope<CheckFieldsForListCustomFields>();
            container.RegisterForScope<CheckFieldTypeForListCustomFields>();
            container.RegisterForScope<CheckFieldNameIsUnique>();
            container.RegisterForScope<SetDateCreated<ListCustomField>>();
            // UpdateCustomFieldByListCustomField and DeleteCustomFieldForListCustomField are
            // separate update and delete registrations. The grid rules are likewise split into
            // CreateProjectGridsForListCustomField and UpdateProjectGridsForListCustomField.
            container.RegisterForScope<UpdateCustomFieldByListCustomField>();
            container.RegisterForScope<DeleteCustomFieldForListCustomField>();
            container.RegisterForScope<SetListCustomFieldLookups>();
            container.RegisterForScope<SetListCustomFieldBaseGrid>();
            container.RegisterForScope<SetFieldSizeForListCustomField>();
            container.RegisterForScope<ProcessListCustomFieldName>();
            container.RegisterForScope<DeleteLookupsForListCustomField>();
            container.RegisterForScope<CreateProjectGridsForListCustomField>();
            container.RegisterForScope<UpdateProjectGridsForListCustomField>();
            container.RegisterForScope<UpdateListingFieldsByListCustomField>();

            // CustomFieldValues registers only ParentEntityInfoFilter and UpdateParent, two of the
            // closed rules that Note and FileAttachment also register. Its deletion alongside a
            // Test goes through DeleteSubEntities<Test, CustomFieldValues> in the Test group.
            container.RegisterForScope<ParentEntityInfoFilter<CustomFieldValues>>();
            container.RegisterForScope<UpdateParent<CustomFieldValues>>();

            // TestSet group, where everything goes through RegisterForScope, including the two
            // planning calculators and SetDateCreated. DeleteTestSetItems is TestSet-specific and
            // registered alongside the generic Note, FileAttachment and linked-item deletions.
            container.RegisterForScope<CurrentProjectFilter<TestSet>>();
            container.RegisterForScope<CheckAccess<TestSet>>();
            container.RegisterForScope<CheckFolderId<TestSet>>();
            container.RegisterForScope<CheckFieldsForTestSet>();
            container.RegisterForScope<CheckCustomFields<TestSet>>();
            container.RegisterForScope<CheckExecutionTypeForTestSet>();
            container.RegisterForScope<CheckPriorityCodeForTestSet>();
            container.RegisterForScope<CheckStatusCodeForTestSet>();
            container.RegisterForScope<CheckActStartAndActFinish<TestSet>>();
            container.RegisterForScope<CheckEstStartAndEstFinish<TestSet>>();
            container.RegisterForScope<AllowChangeStatusCode<TestSet>>();
            container.RegisterForScope<WriteAudit<TestSet>>();
            container.RegisterForScope<WriteAuditAsync<TestSet>>();
            container.RegisterForScope<CalcPctCompleteByEstHrsRemaining<TestSet>>();
            container.RegisterForScope<CalcEstHrsRemainingByPctComplete<TestSet>>();
            container.RegisterForScope<DeleteTestSetItems>();
            container.RegisterForScope<DeleteSubEntities<TestSet, Note>>();
            container.RegisterForScope<DeleteSubEntities<TestSet, FileAttachment>>();
            container.RegisterForScope<DeleteLinkedItems<TestSet>>();
            container.RegisterForScope<CheckExistenceOfTestRunDeforeDeleteTestSet>();
            container.RegisterForScope<WriteCustomFieldValues<TestSet>>();
            container.RegisterForScope<SetCreateUserId<TestSet>>();
            container.RegisterForScope<SetDateCreated<TestSet>>();
            container.RegisterForScope<SetDateUpdated<TestSet>>();
            container.RegisterForScope<AdjustPlanningValues<TestSet>>();
            container.RegisterForScope<SetOwnerUserId<TestSet>>();
            container.RegisterForScope<SetUpdateUserId<TestSet>>();
            // SetExecutionTypeForTestSet pairs with CheckExecutionTypeForTestSet above. Both are
            // TestSet-only classes.
            container.RegisterForScope<SetExecutionTypeForTestSet>();
            container.RegisterForScope<StatusTemporalTransition<TestSet>>();
            container.RegisterForScope<IsAssigneeFilter<TestSet>>();
            container.RegisterForScope<IsOwnerFilter<TestSet>>();
            container.RegisterForScope<IsCreatorFilter<TestSet>>();
            container.RegisterForScope<CheckCustomFieldsFormat<TestSet>>();
            container.RegisterForScope<SendNotificationNoHistory<TestSet>>();
            container.RegisterForScope<SetAssigneeByStatus<TestSet>>();
            container.RegisterForScope<ProcessImagesInRteFields<TestSet>>();

            // TestSetItem group. It filters by CurrentTestSetIdFilter as well as
            // CurrentProjectFilter, and CheckSecurityForTestSetItem is its own access check. It
            // registers no closed CheckAccess. CheckTestSetId is closed over TestSetItem and
            // TestRun.
            container.RegisterForScope<CurrentProjectFilter<TestSetItem>>();
            container.RegisterForScope<CurrentTestSetIdFilter>();
            container.RegisterForScope<CheckSecurityForTestSetItem>();
            container.RegisterForScope<CheckFieldsForTestSetItem>();
            container.RegisterForScope<CheckTestSetId<TestSetItem>>();
            container.RegisterForScope<CheckTestId<TestSetItem>>();
            container.RegisterForScope<CheckHostId<TestSetItem>>();
            // SetSeqForTestSetItem and UpdateSeqForExixstingTestSetItems are two distinct
            // registrations. The second name is written as the class is declared and must match it
            // exactly to compile.
            container.RegisterForScope<SetSeqForTestSetItem>();
            container.RegisterForScope<UpdateSeqForExixstingTestSetItems>();
            container.RegisterForScope<SetCreateUserId<TestSetItem>>();
            container.RegisterForScope<SetDateCreated<TestSetItem>>();
            container.RegisterForScope<SetDateUpdated<TestSetItem>>();
            container.RegisterForScope<SetOwnerUserId<TestSetItem>>();
            container.RegisterForScope<SetUpdateUserId<TestSetItem>>();
            container.RegisterForScope<WriteAudit<TestSetItem>>();
            container.RegisterForScope<WriteAuditAsync<TestSetItem>>();
            container.RegisterForScope<IsAssigneeFilter<TestSetItem>>();
            container.RegisterForScope<IsOwnerFilter<TestSetItem>>();
            container.RegisterForScope<IsCreatorFilter<TestSetItem>>();
            // UpdateTestSet is a non-generic TestSetItem rule registered once. It is a different
            // class from UpdateTestSetStats in the TestRun group.
            container.RegisterForScope<UpdateTestSet>();

            // TestRun group. Auditing goes through WriteAuditForTestRun instead of WriteAudit.
            // UpdateTestStats and UpdateTestStatsAsync are both registered as separate classes.
            // Alerts for a run come from SendTestRunAlert, which is distinct from the generic
            // SendAlert rules and from ITestRunAlertGenerator.
            container.RegisterForScope<CurrentProjectFilter<TestRun>>();
            container.RegisterForScope<CheckFieldsForTestRun>();
            container.RegisterForScope<CheckSecurityForTestsAndTestSets>();
            container.RegisterForScope<CheckAllowDeletingTestRunHistorySecurity>();
            container.RegisterForScope<CheckTestSetId<TestRun>>();
            // CheckTestConfigId and CheckReleaseId are closed over TestRun here and over
            // ExploratoryTest later. Each is one registration per entity.
            container.RegisterForScope<CheckTestConfigId<TestRun>>();
            container.RegisterForScope<CheckReleaseId<TestRun>>();
            container.RegisterForScope<CheckHostId<TestRun>>();
            container.RegisterForScope<CheckScheduleIdForTestRun>();
            container.RegisterForScope<UpdateTestSetStats>();
            container.RegisterForScope<UpdateTestStats>();
            container.RegisterForScope<UpdateTestStatsAsync>();
            container.RegisterForScope<CheckStatusCodeForTestRun>();
            container.RegisterForScope<SendTestRunAlert>();
            container.RegisterForScope<WriteAuditForTestRun>();
            container.RegisterForScope<IsCreatorFilter<TestRun>>();
            container.RegisterForScope<SetCreateUserId<TestRun>>();
            container.RegisterForScope<SendNotificationNoHistory<TestRun>>();
            // DeleteTestRunChildAttachments and InvalidateTestRunItemsCache are TestRun-only.
            // TestRunItem has its own DeleteTestRunItemChildAttachments.
            container.RegisterForScope<DeleteTestRunChildAttachments>();
            container.RegisterForScope<InvalidateTestRunItemsCache>();

            // ProjectPlan registers only these two closed rules.
            container.RegisterForScope<CurrentProjectFilter<ProjectPlan>>();
            container.RegisterForScope<StatusTemporalTransition<ProjectPlan>>();

            // TestSchedule group, where every registration, including SetDateCreated and
            // SetDateOpened, uses RegisterForScope. CheckDateEnd, CheckDaysRun and CheckTimeRun
            // are TestSchedule-only validations. UpdateTestRunsBeforeDeleteTestSchedule and
            // SetLastScheduleDate are TestSchedule-only rules.
            container.RegisterForScope<CurrentProjectFilter<TestSchedule>>();
            container.RegisterForScope<CheckHostId<TestSchedule>>();
            container.RegisterForScope<CheckAccess<TestSchedule>>();
            container.RegisterForScope<CheckFieldsForTestSchedule>();
            container.RegisterForScope<CheckCustomFields<TestSchedule>>();
            // CheckAgentForTestSchedule is a TestSchedule-specific class. CheckAgent in the
            // Automation group and CheckAgents in the TestHost group are separate types.
            container.RegisterForScope<CheckAgentForTestSchedule>();
            container.RegisterForScope<CheckDateEnd>();
            container.RegisterForScope<IsOwnerFilter<TestSchedule>>();
            container.RegisterForScope<IsCreatorFilter<TestSchedule>>();
            container.RegisterForScope<SetCreateUserId<TestSchedule>>();
            container.RegisterForScope<SetOwnerUserId<TestSchedule>>();
            container.RegisterForScope<SetUpdateUserId<TestSchedule>>();
            container.RegisterForScope<SetDateCreated<TestSchedule>>();
            container.RegisterForScope<SetDateOpened<TestSchedule>>();
            container.RegisterForScope<SetDateUpdated<TestSchedule>>();
            container.RegisterForScope<WriteCustomFieldValues<TestSchedule>>();
            container.RegisterForScope<WriteAudit<TestSchedule>>();
            container.RegisterForScope<WriteAuditAsync<TestSchedule>>();
            container.RegisterForScope<DeleteSubEntities<TestSchedule, Note>>();
            container.RegisterForScope<DeleteSubEntities<TestSchedule, FileAttachment>>();
            container.RegisterForScope<DeleteLinkedItems<TestSchedule>>();
            container.RegisterForScope<UpdateTestRunsBeforeDeleteTestSchedule>();
            container.RegisterForScope<CheckDaysRun>();
            container.RegisterForScope<CheckTimeRun>();
            container.RegisterForScope<SendNotificationNoHistory<TestSchedule>>();
            container.RegisterForScope<SetLastScheduleDate>();
            container.RegisterForScope<ProcessImagesInRteFields<TestSchedule>>();

            // TestRunItem group. It has two test-run filters: the closed
            // CurrentTestRunIdFilter<TestRunItem> and the separate, non-generic
            // CurrentTestRunIdFilterForRest. Both are registered and can be resolved
            // independently. CheckTestRunId is closed over TestRunItem and TestRunResult.
            container.RegisterForScope<CheckFieldsForTestRunItem>();
            container.RegisterForScope<CheckCustomFields<TestRunItem>>();
            container.RegisterForScope<CheckParentTestAccess<TestRunItem>>();
            container.RegisterForScope<CheckTestRunId<TestRunItem>>();
            container.RegisterForScope<CheckHostId<TestRunItem>>();
            container.RegisterForScope<CheckStatusCodeForTestRunItem>();
            // CheckTestRunItemIsCompleted is TestRunItem-only. Note that
            // CheckExistenceOfTestRunItemInCurrentTestRun belongs to the TestRunResult group
            // below.
            container.RegisterForScope<CheckTestRunItemIsCompleted>();
            container.RegisterForScope<CurrentProjectFilter<TestRunItem>>();
            container.RegisterForScope<CurrentTestRunIdFilter<TestRunItem>>();
            container.RegisterForScope<CurrentTestRunIdFilterForRest>();
            container.RegisterForScope<WriteCustomFieldValues<TestRunItem>>();
            container.RegisterForScope<SendNotificationNoHistory<TestRunItem>>();
            container.RegisterForScope<DeleteTestRunItemChildAttachments>();

            // TestRunResult group. Read access is checked through CheckTestReadAccess, which is
            // also closed over ExploratoryTest and ExploratoryTestStep, rather than through
            // CheckParentTestAccess. CheckAllowEditDuringRunSecurity is TestRunResult-only.
            container.RegisterForScope<CheckFieldsForTestRunResult>();
            container.RegisterForScope<CheckStatusCodeForTestRunResult>();
            container.RegisterForScope<CheckExistenceOfTestRunItemInCurrentTestRun>();
            container.RegisterForScope<CheckTestStepIdForTestRunResult>();
            container.RegisterForScope<CheckTestReadAccess<TestRunResult>>();
            container.RegisterForScope<CheckAllowEditDuringRunSecurity>();
            container.RegisterForScope<CheckTestRunId<TestRunResult>>();
            container.RegisterForScope<CurrentProjectFilter<TestRunResult>>();
            container.RegisterForScope<CurrentTestRunItemIdFilter>();
            container.RegisterForScope<DeleteSubEntities<TestRunResult, FileAttachment>>();
            // ProcessImagesInTestRunResultFields and ProcessRteFieldsInTestRunResult are two
            // separate TestRunResult classes, both registered.
            container.RegisterForScope<ProcessImagesInTestRunResultFields>();
            container.RegisterForScope<ProcessRteFieldsInTestRunResult>();

            // TestHost group. It uses CurrentDeptFilter, as Project does, instead of
            // CurrentProjectFilter. SetHostAssignee and SetSecurityToken are TestHost-only
            // setters. CheckHostName, CheckDeptId, CheckAgents and CheckDependentEntitiesByHost
            // are TestHost-only checks.
            container.RegisterForScope<CheckAccess<TestHost>>();
            container.RegisterForScope<CheckFieldsForTestHost>();
            container.RegisterForScope<CheckCustomFields<TestHost>>();
            container.RegisterForScope<CheckHostName>();
            container.RegisterForScope<CheckDeptId>();
            container.RegisterForScope<CheckAgents>();
            container.RegisterForScope<CheckDependentEntitiesByHost>();
            container.RegisterForScope<CurrentDeptFilter<TestHost>>();
            container.RegisterForScope<IsCreatorFilter<TestHost>>();
            container.RegisterForScope<SetCreateUserId<TestHost>>();
            container.RegisterForScope<SetDateCreated<TestHost>>();
            container.RegisterForScope<SetDateOpened<TestHost>>();
            container.RegisterForScope<SetDateUpdated<TestHost>>();
            container.RegisterForScope<SetUpdateUserId<TestHost>>();
            container.RegisterForScope<SetHostAssignee>();
            container.RegisterForScope<SetSecurityToken>();
            container.RegisterForScope<WriteCustomFieldValues<TestHost>>();
            container.RegisterForScope<WriteAudit<TestHost>>();
            container.RegisterForScope<WriteAuditAsync<TestHost>>();
            container.RegisterForScope<DeleteSubEntities<TestHost, Note>>();
            container.RegisterForScope<DeleteSubEntities<TestHost, FileAttachment>>();
            container.RegisterForScope<DeleteLinkedItems<TestHost>>();
            // UpdateTestRunsBeforeDeleteTestHost and UpdateTestRunItemsBeforeDeleteTestHost are
            // separate registrations, one for runs and one for run items.
            container.RegisterForScope<UpdateTestRunsBeforeDeleteTestHost>();
            container.RegisterForScope<UpdateTestRunItemsBeforeDeleteTestHost>();
            container.RegisterForScope<SendNotificationForTestHost>();
            container.RegisterForScope<ProcessImagesInRteFields<TestHost>>();
            // The full name ties this registration to the class in the Dept.Filter namespace,
            // whatever other namespaces are imported. It is a single non-generic registration.
            container.RegisterForScope<ZALNETIA.Core.Manager.BizLogic.Rules.Dept.Filter.ContextAllowedDeptsFilter>();

            // ExploratoryTest group. UserIdFilter and SetUserId are closed over it, and
            // ExploratoryTestStep registers the same UserIdFilter.
            // CheckTestIdForExploratoryTestStep is written in this group, but as a non-generic
            // class it is one container-wide registration.
            container.RegisterForScope<CheckFieldsForExploratoryTest>();
            container.RegisterForScope<CheckCustomFields<ExploratoryTest>>();
            container.RegisterForScope<CheckTestReadAccess<ExploratoryTest>>();
            container.RegisterForScope<CheckStatusCodeForExploratoryTest>();
            container.RegisterForScope<CheckReleaseId<ExploratoryTest>>();
            container.RegisterForScope<CheckSourceTestIdForExploratoryTest>();
            container.RegisterForScope<CheckTestConfigId<ExploratoryTest>>();
            container.RegisterForScope<CheckTestIdForExploratoryTestStep>();
            container.RegisterForScope<CurrentProjectFilter<ExploratoryTest>>();
            container.RegisterForScope<UserIdFilter<ExploratoryTest>>();
            container.RegisterForScope<SetUserId<ExploratoryTest>>();
            container.RegisterForScope<DeleteSubEntities<ExploratoryTest, FileAttachment>>();
            // RemoveExploratoryTestSteps is the ExploratoryTest-only counterpart to the generic
            // sub-entity deletion registered beside it. ExploratoryTest deletes only
            // FileAttachment children, not Note children.
            container.RegisterForScope<RemoveExploratoryTestSteps>();
            container.RegisterForScope<WriteCustomFieldValues<ExploratoryTest>>();

            // ExploratoryTestStep group. SetExploratoryTestStepSeq and
            // DeleteAttachmentsForExploratoryTestStep are its own classes. It filters by
            // CurrentTestIdFilter as Automation, TestStep and TestVersion do.
            container.RegisterForScope<CheckFieldsForExploratoryTestStep>();
            container.RegisterForScope<CheckStatusCodeForExploratoryTestStep>();
            container.RegisterForScope<CheckTestReadAccess<ExploratoryTestStep>>();
            container.RegisterForScope<CurrentProjectFilter<ExploratoryTestStep>>();
            container.RegisterForScope<CurrentTestIdFilter<ExploratoryTestStep>>();
            container.RegisterForScope<UserIdFilter<ExploratoryTestStep>>();
            container.RegisterForScope<SetExploratoryTestStepSeq>();
            container.RegisterForScope<DeleteAttachmentsForExploratoryTestStep>();

            // Integration group. IntegrationUserIdFilter and IntegrationSetUserId are
            // Integration-specific. The generic UserIdFilter and SetUserId are not closed over
            // Integration here. Department scoping uses CurrentDeptFilter and SetDeptId.
            container.RegisterForScope<CheckFieldsForIntegration>();
            container.RegisterForScope<CheckTypeIdForIntegration>();
            container.RegisterForScope<IntegrationUserIdFilter>();
            container.RegisterForScope<CurrentDeptFilter<Integration>>();
            container.RegisterForScope<IntegrationSetUserId>();
            container.RegisterForScope<SetDeptId<Integration>>();

            // IntegrationType has this single validation registered for it.
            container.RegisterForScope<CheckFieldsForIntegrationType>();

            // IntegrationAudit, a type from the aliased Connector namespace, gets a singleton
            // SetDateCreated plus scoped context setters and CurrentProjectFilter. This mirrors
            // the Audit group, except that Audit uses AuditProjectFilter.
            container.RegisterSingleton<SetDateCreated<Connector.IntegrationAudit>>();
            container.RegisterForScope<SetUpdateUserId<Connector.IntegrationAudit>>();
            container.RegisterForScope<SetEntityCodeFromContext<Connector.IntegrationAudit>>();
            container.RegisterForScope<SetProjectFromContext<Connector.IntegrationAudit>>();
            container.RegisterForScope<CurrentProjectFilter<Connector.IntegrationAudit>>();

            // WriteIntegrationAudit is closed over four types in total: MappingItem earlier in
            // this method, and Integration, Connect and FieldLookupItem here.
            container.RegisterForScope<WriteIntegrationAudit<Integration>>();
            container.RegisterForScope<WriteIntegrationAudit<Connector.Connect>>();
            container.RegisterForScope<WriteIntegrationAudit<Connector.FieldLookupItem>>();

            // Security is a namespace alias for ZALNETIA.Common.Domain.Security, declared among
            // the usings. Person and DeptPerson register the same set of closed rules, and Person
            // additionally registers CheckFieldsForPersonForSoap. To keep the two lists matching,
            // a rule added for one person type should be added for the other too.
            container.RegisterForScope<CheckDuplicateEmailForPerson<Security.Person>>();
            container.RegisterForScope<CheckAccess<Security.Person>>();
            container.RegisterForScope<SetUpdateUserId<Security.Person>>();
            container.RegisterForScope<CheckForDuplicatePerson<Security.Person>>();
            container.RegisterForScope<CheckFieldsForPerson<Security.Person>>();
            container.RegisterForScope<CheckTimeZoneCodeForPerson<Security.Person>>();
            // CheckMaxPersonsCountInDept, AddPersonDepts and AddPersonPrivs are generic, closed
            // here over Person and below over DeptPerson. The privilege rules for list managers
            // are separate non-generic classes.
            container.RegisterForScope<CheckMaxPersonsCountInDept<Security.Person>>();
            container.RegisterForScope<WriteAudit<Security.Person>>();
            container.RegisterForScope<AddPersonDepts<Security.Person>>();
            container.RegisterForScope<AddPersonPrivs<Security.Person>>();
            container.RegisterForScope<CheckPasswordAdvancedSecurity<Security.Person>>();
            container.RegisterForScope<ProcessPassword<Security.Person>>();
            // CheckFieldsForPersonForSoap has no type argument and no DeptPerson counterpart. It
            // is registered once, in the Person group.
            container.RegisterForScope<CheckFieldsForPersonForSoap>();
            container.RegisterForScope<SetPersonIsActive<Security.Person>>();
            container.RegisterForScope<SetPrimaryDeptId<Security.Person>>();
            container.RegisterForScope<SetPersonCompanyName<Security.Person>>();
            container.RegisterForScope<CurrentDeptFilter<Security.Person>>();
            container.RegisterForScope<SetDateCreated<Security.Person>>();
            container.RegisterForScope<SetDateUpdated<Security.Person>>();

            // DeptPerson group, the same closed rules as the Person group in the same order, apart
            // from the Soap-specific check.
            container.RegisterForScope<CheckDuplicateEmailForPerson<Security.DeptPerson>>();
            container.RegisterForScope<CheckAccess<Security.DeptPerson>>();
            container.RegisterForScope<SetUpdateUserId<Security.DeptPerson>>();
            container.RegisterForScope<CheckForDuplicatePerson<Security.DeptPerson>>();
            container.RegisterForScope<CheckFieldsForPerson<Security.DeptPerson>>();
            container.RegisterForScope<CheckTimeZoneCodeForPerson<Security.DeptPerson>>();
            container.RegisterForScope<CheckMaxPersonsCountInDept<Security.DeptPerson>>();
            container.RegisterForScope<WriteAudit<Security.DeptPerson>>();
            container.RegisterForScope<AddPersonDepts<Security.DeptPerson>>();
            container.RegisterForScope<AddPersonPrivs<Security.DeptPerson>>();
            container.RegisterForScope<CheckPasswordAdvancedSecurity<Security.DeptPerson>>();
            container.RegisterForScope<ProcessPassword<Security.DeptPerson>>();
            container.RegisterForScope<SetPersonIsActive<Security.DeptPerson>>();
            container.RegisterForScope<SetPrimaryDeptId<Security.DeptPerson>>();
            container.RegisterForScope<SetPersonCompanyName<Security.DeptPerson>>();
            container.RegisterForScope<CurrentDeptFilter<Security.DeptPerson>>();
            container.RegisterForScope<SetDateCreated<Security.DeptPerson>>();
            container.RegisterForScope<SetDateUpdated<Security.DeptPerson>>();

            // CloneEntityAttributes is closed over seven types: Defect, Requirement, Test,
            // TestSet, TestConfiguration, ProjectTask and TestSchedule.
            container.RegisterForScope<CloneEntityAttributes<Defect>>();
            container.RegisterForScope<CloneEntityAttributes<Requirement>>();
            container.RegisterForScope<CloneEntityAttributes<Test>>();
            container.RegisterForScope<CloneEntityAttributes<TestSet>>();
            container.RegisterForScope<CloneEntityAttributes<TestConfiguration>>();
            container.RegisterForScope<CloneEntityAttributes<ProjectTask>>();
            container.RegisterForScope<CloneEntityAttributes<TestSchedule>>();
            // UpdateAuditAfterBulkMoveToProject is closed over four types: Defect,
            // TestConfiguration, Requirement and ProjectTask.
            container.RegisterForScope<UpdateAuditAfterBulkMoveToProject<Defect>>();
            container.RegisterForScope<UpdateAuditAfterBulkMoveToProject<TestConfiguration>>();
            container.RegisterForScope<UpdateAuditAfterBulkMoveToProject<Requirement>>();
            container.RegisterForScope<UpdateAuditAfterBulkMoveToProject<ProjectTask>>();
            // WriteFastEditAudit and WriteSourceIdNotes are closed over the same six types:
            // Defect, Requirement, Test, TestSet, TestConfiguration and ProjectTask. TestSchedule,
            // which is in the clone list above, appears in neither.
            container.RegisterForScope<WriteFastEditAudit<Defect>>();
            container.RegisterForScope<WriteFastEditAudit<Requirement>>();
            container.RegisterForScope<WriteFastEditAudit<Test>>();
            container.RegisterForScope<WriteFastEditAudit<TestSet>>();
            container.RegisterForScope<WriteFastEditAudit<TestConfiguration>>();
            container.RegisterForScope<WriteFastEditAudit<ProjectTask>>();
            container.RegisterForScope<WriteSourceIdNotes<Defect>>();
            container.RegisterForScope<WriteSourceIdNotes<Requirement>>();
            container.RegisterForScope<WriteSourceIdNotes<Test>>();
            container.RegisterForScope<WriteSourceIdNotes<TestSet>>();
            container.RegisterForScope<WriteSourceIdNotes<TestConfiguration>>();
            container.RegisterForScope<WriteSourceIdNotes<ProjectTask>>();

            // List group. CheckListAccess is List-specific and takes the place of a closed
            // CheckAccess. SetDateCreated, SetDateOpened and SetDateUpdated are all scoped here.
            container.RegisterForScope<CheckListAccess>();
            container.RegisterForScope<DeleteSubEntities<List, Note>>();
            container.RegisterForScope<DeleteSubEntities<List, FileAttachment>>();
            container.RegisterForScope<DeleteLinkedItems<List>>();
            container.RegisterForScope<WriteAudit<List>>();
            container.RegisterForScope<WriteCustomFieldValues<List>>();
            container.RegisterForScope<SetDateUpdated<List>>();
            container.RegisterForScope<SetDateOpened<List>>();
            container.RegisterForScope<SetDateCreated<List>>();
            container.RegisterForScope<SendNotificationNoHistory<List>>();
            container.RegisterForScope<SetCreateUserId<List>>();
            container.RegisterForScope<ProcessImagesInRteFields<List>>();
            // The List group uses this non-generic class instead of a closed
            // StatusTemporalTransition<List>.
            container.RegisterForScope<StatusTemporalTransitionForList>();

            // EmailTemplate group. It combines CurrentDeptFilter, EntityCodeFilter and the
            // EmailTemplate-only CurrentUserTemplatesFilter, each a separate registration.
            // CheckTemplateIsUnique is its only validation here.
            container.RegisterForScope<CurrentDeptFilter<EmailTemplate>>();
            container.RegisterForScope<EntityCodeFilter<EmailTemplate>>();
            container.RegisterForScope<CurrentUserTemplatesFilter>();
            container.RegisterForScope<SetDeptId<EmailTemplate>>();
            container.RegisterForScope<SetUpdateUserId<EmailTemplate>>();
            container.RegisterForScope<SetDateUpdated<EmailTemplate>>();
            container.RegisterForScope<SetEntityCodeFromContext<EmailTemplate>>();
            container.RegisterForScope<CheckTemplateIsUnique>();

            // SharedReport has three registrations: its own SharedReportCreatorFilter and the
            // closed SetDateCreated and SetCreateUserId.
            container.RegisterForScope<SharedReportCreatorFilter>();
            container.RegisterForScope<SetDateCreated<SharedReport>>();
            container.RegisterForScope<SetCreateUserId<SharedReport>>();
            
            // Workflow group. WorkflowEntityCodeFilter and SetWorkflowEntityCode are
            // Workflow-specific and stand in for the generic entity-code rules.
            // RemoveRelatedWorkflows and RemoveStatusFromValidations are Workflow-only.
            container.RegisterForScope<CurrentProjectFilter<Workflow>>();
            container.RegisterForScope<WorkflowEntityCodeFilter>();
            container.RegisterForScope<SetProjectFromContext<Workflow>>();
            container.RegisterForScope<SetWorkflowEntityCode>();
            container.RegisterForScope<SetDateCreated<Workflow>>();
            container.RegisterForScope<SetDateUpdated<Workflow>>();
            container.RegisterForScope<SetUpdateUserId<Workflow>>();
            container.RegisterForScope<RemoveRelatedWorkflows>();
            container.RegisterForScope<RemoveStatusFromValidations>();
            container.RegisterForScope<CheckAccess<Workflow>>();

            // ColumnWorkflow follows the Workflow layout with its own entity-code filter and
            // setter. Its only validation is CheckColumnWorkflowField, and it registers no
            // CheckAccess.
            container.RegisterForScope<CurrentProjectFilter<ColumnWorkflow>>();
            container.RegisterForScope<ColumnWorkflowEntityCodeFilter>();
            container.RegisterForScope<SetProjectFromContext<ColumnWorkflow>>();
            container.RegisterForScope<SetColumnWorkflowEntityCode>();
            container.RegisterForScope<SetDateCreated<ColumnWorkflow>>();
            container.RegisterForScope<SetDateUpdated<ColumnWorkflow>>();
            container.RegisterForScope<SetUpdateUserId<ColumnWorkflow>>();
            container.RegisterForScope<CheckColumnWorkflowField>();
            
            // WorkHour group. It adds two WorkHour-only filters, CurrentUserWorkHoursFilter and
            // EntityCodeWorkHoursFilter, to CurrentProjectFilter. CheckTeamMembersAccess and
            // UpdateRelatedEntityPlanning are WorkHour-specific.
            container.RegisterForScope<CurrentProjectFilter<WorkHour>>();
            container.RegisterForScope<CurrentUserWorkHoursFilter>();
            container.RegisterForScope<EntityCodeWorkHoursFilter>();
            container.RegisterForScope<SetProjectFromContext<WorkHour>>();
            container.RegisterForScope<SetDateUpdated<WorkHour>>();
            container.RegisterForScope<SetUpdateUserId<WorkHour>>();
            container.RegisterForScope<WriteAudit<WorkHour>>();
            container.RegisterForScope<CheckTeamMembersAccess>();
            container.RegisterForScope<UpdateRelatedEntityPlanning>();

            // SsoSetting group. SsoSettingSetCreateUserOnDemand and SsoSettingGenerateDomain are
            // SsoSetting-only rules. CheckX509Certificate, CheckEntityId and CheckSingleSignOnUrl
            // are three independent validations from the SsoSetting namespace.
            container.RegisterForScope<SetDeptId<SsoSetting>>();
            container.RegisterForScope<SetUpdateUserId<SsoSetting>>();
            container.RegisterForScope<SetDateCreated<SsoSetting>>();
            container.RegisterForScope<SetDateUpdated<SsoSetting>>();
            container.RegisterForScope<SsoSettingSetCreateUserOnDemand>();
            container.RegisterForScope<SsoSettingGenerateDomain>();
            container.RegisterForScope<CheckX509Certificate>();
            container.RegisterForScope<CheckEntityId>();
            container.RegisterForScope<CheckSingleSignOnUrl>();
            
            // AppSetting registers both AppCodeFilter and SetAppCode, as ListAlert does, plus the
            // date and updater setters. It is the last group, and the method ends without
            // resolving anything.
            container.RegisterForScope<AppCodeFilter<AppSetting>>();
            container.RegisterForScope<SetAppCode<AppSetting>>();
            container.RegisterForScope<SetDateCreated<AppSetting>>();
            container.RegisterForScope<SetDateUpdated<AppSetting>>();
            container.RegisterForScope<SetUpdateUserId<AppSetting>>();
        }
    }
}
