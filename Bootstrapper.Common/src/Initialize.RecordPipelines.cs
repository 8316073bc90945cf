/*
 * Registers, for each record type, two factories with the SimpleInjector container: a domain
 * validator built on the current ILorbevelRequestContext, and a BizLogic assembled from rule
 * objects taken from the Filter, Pre and Post rule namespaces. Each factory is a lambda that
 * captures the container, so every GetInstance call inside it runs when the validator or BizLogic
 * is resolved, not while this method registers it. Every rule type a factory asks for must
 * therefore be resolvable by then. Several records first register an OrComposite of ownership
 * filters, which their BizLogic factory then resolves by its concrete type. Records differ in
 * which rules, validation checks and key type they get.
 */
namespace Bootstrapper.Common
{
    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Common.Domain;
    using ZALNETIA.Common.Domain.Views;
    using ZALNETIA.Core.Contracts.Manager.Validation;
    using Core = ZALNETIA.Core.Contracts.Manager;
    using Manager = ZALNETIA.Core.Manager;
    using SimpleInjector;
    using System;

    public static partial class Initialize
    {
        /// <summary>
        /// AppSetting is scoped by app code rather than by project: it gets the app-code filter and
        /// app-code stamp, both date stamps and the update-user stamp, and no project rule.
        /// </summary>
        private static void BizLogicForAppSetting(Container container)
        {
            // Every validator in this file gets the current ILorbevelRequestContext. The second type
            // argument is the key type of the record: int here and for most records, Guid for
            // Audit and string for Project. It must match the record's actual key type.
            container.RegisterForScope<IDomainValidator<AppSetting>>(
                () => new Manager.Validation.DomainValidator<AppSetting, int>(container.GetInstance<ILorbevelRequestContext>()));

            // The filter comes first and the four Pre stamps follow. Most records in this file
            // keep this filter, then Pre, then Post layout, and new rules should slot into it.
            container.RegisterForScope<Core.BizLogic.IBizLogic<AppSetting>>(
                () => new Manager.BizLogic.BizLogic<AppSetting>(
                    container.GetInstance<Manager.BizLogic.Rules.IAppCodeSpecificEntity.Filter.AppCodeFilter<AppSetting>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IAppCodeSpecificEntity.Pre.SetAppCode<AppSetting>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IHasDateUpdated.Pre.SetDateUpdated<AppSetting>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IHasDateCreated.Pre.SetDateCreated<AppSetting>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IHasUpdateUserId.Pre.SetUpdateUserId<AppSetting>>()));
        }

        /// <summary>
        /// Defect, Requirement, Release and TestSet share one pattern: an OrComposite of assignee,
        /// owner and creator filters, then the project and update-user stamps. Defect alone adds
        /// the custom-field Post rule.
        /// </summary>
        private static void BizLogicForDefect(Container container)
        {
            // No type argument is given, so the service type is inferred from the lambda as the
            // concrete OrComposite<Defect>. The BizLogic factory below requests exactly that type.
            // The three filters go in as assignee, owner, then creator.
            container.RegisterForScope(
                () => new Manager.BizLogic.Rules.Common.Filter.OrComposite<Defect>(
                    container.GetInstance<Manager.BizLogic.Rules.IHasAssignee.Filter.IsAssigneeFilter<Defect>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IHasOwner.Filter.IsOwnerFilter<Defect>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IHasCreator.Filter.IsCreatorFilter<Defect>>()));

            container.RegisterForScope<IDomainValidator<Defect>>(
                () => new Manager.Validation.DomainValidator<Defect, int>(container.GetInstance<ILorbevelRequestContext>()));

            // WriteCustomFieldValues is the only Post rule here and comes last, after the
            // composite filter and both Pre stamps.
            container.RegisterForScope<Core.BizLogic.IBizLogic<Defect>>(
                () => new Manager.BizLogic.BizLogic<Defect>(
                    container.GetInstance<Manager.BizLogic.Rules.Common.Filter.OrComposite<Defect>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IProjectSpecificDomainEntity.Pre.SetProjectFromContext<Defect>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IHasUpdateUserId.Pre.SetUpdateUserId<Defect>>(),
                    container.GetInstance<Manager.BizLogic.Rules.ICustomSpecificDomainEntity.Post.WriteCustomFieldValues<Defect>>()));
        }

        /// <summary>
        /// Same layout as Defect but without the custom-field Post rule, so this pipeline carries
        /// no custom-field rule for Requirement.
        /// </summary>
        private static void BizLogicForRequirement(Container container)
        {
            // Registered under its concrete type, like the Defect composite. Copying this block
            // for a new record means changing all four generic arguments here and the one resolved
            // in the BizLogic factory.
            container.RegisterForScope(
                () => new Manager.BizLogic.Rules.Common.Filter.OrComposite<Requirement>(
                    container.GetInstance<Manager.BizLogic.Rules.IHasAssignee.Filter.IsAssigneeFilter<Requirement>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IHasOwner.Filter.IsOwnerFilter<Requirement>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IHasCreator.Filter.IsCreatorFilter<Requirement>>()));

            container.RegisterForScope<IDomainValidator<Requirement>>(
                () => new Manager.Validation.DomainValidator<Requirement, int>(container.GetInstance<ILorbevelRequestContext>()));

            // The composite resolved here is the one registered just above, and the two Pre stamps
            // follow it.
            container.RegisterForScope<Core.BizLogic.IBizLogic<Requirement>>(
                () => new Manager.BizLogic.BizLogic<Requirement>(
                    container.GetInstance<Manager.BizLogic.Rules.Common.Filter.OrComposite<Requirement>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IProjectSpecificDomainEntity.Pre.SetProjectFromContext<Requirement>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IHasUpdateUserId.Pre.SetUpdateUserId<Requirement>>()));
        }

        /// <summary>
        /// Note and FileAttachment use the same five rules in the same order: a parent-entity
        /// filter, then stamps for the foreign-key id, entity code and project taken from the
        /// context, then the update user. Audit uses them too, behind an extra filter of its own.
        /// </summary>
        private static void BizLogicForNote(Container container)
        {
            container.RegisterForScope<IDomainValidator<Note>>(
                () => new Manager.Validation.DomainValidator<Note, int>(container.GetInstance<ILorbevelRequestContext>()));

            // Note gets no date stamps and no creator stamp. Among user fields, only the update
            // user is set by this pipeline.
            container.RegisterForScope<Core.BizLogic.IBizLogic<Note>>(
                () => new Manager.BizLogic.BizLogic<Note>(
                    container.GetInstance<Manager.BizLogic.Rules.IEmbeddedDomainEntity.Filter.ParentEntityInfoFilter<Note>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IHasFKId.Pre.SetFKIdFromContext<Note>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IEntityCodeSpecificEntity.Pre.SetEntityCodeFromContext<Note>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IProjectSpecificDomainEntity.Pre.SetProjectFromContext<Note>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IHasUpdateUserId.Pre.SetUpdateUserId<Note>>()));
        }

        /// <summary>
        /// Identical rule list to Note apart from the type argument. When changing this shared
        /// pattern, keep the two blocks in step.
        /// </summary>
        private static void BizLogicForFileAttachment(Container container)
        {
            container.RegisterForScope<IDomainValidator<FileAttachment>>(
                () => new Manager.Validation.DomainValidator<FileAttachment, int>(container.GetInstance<ILorbevelRequestContext>()));

            container.RegisterForScope<Core.BizLogic.IBizLogic<FileAttachment>>(
                () => new Manager.BizLogic.BizLogic<FileAttachment>(
                    container.GetInstance<Manager.BizLogic.Rules.IEmbeddedDomainEntity.Filter.ParentEntityInfoFilter<FileAttachment>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IHasFKId.Pre.SetFKIdFromContext<FileAttachment>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IEntityCodeSpecificEntity.Pre.SetEntityCodeFromContext<FileAttachment>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IProjectSpecificDomainEntity.Pre.SetProjectFromContext<FileAttachment>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IHasUpdateUserId.Pre.SetUpdateUserId<FileAttachment>>()));
        }

        /// <summary>
        /// Folder takes the entity-code, project and update-user stamps. Unlike Note, it has no
        /// parent filter and no FK-id stamp, so no filter rule in its list narrows reads.
        /// </summary>
        private static void BizLogicForFolder(Container container)
        {
            container.RegisterForScope<IDomainValidator<Folder>>(
                () => new Manager.Validation.DomainValidator<Folder, int>(container.GetInstance<ILorbevelRequestContext>()));

            container.RegisterForScope<Core.BizLogic.IBizLogic<Folder>>(
                () => new Manager.BizLogic.BizLogic<Folder>(
                    container.GetInstance<Manager.BizLogic.Rules.IEntityCodeSpecificEntity.Pre.SetEntityCodeFromContext<Folder>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IProjectSpecificDomainEntity.Pre.SetProjectFromContext<Folder>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IHasUpdateUserId.Pre.SetUpdateUserId<Folder>>()));
        }

        /// <summary>
        /// LinkedItem is limited to the current project and to the item the request names, and
        /// stamps project, date and update user. It has no entity-code rule.
        /// </summary>
        private static void BizLogicForLinkedItem(Container container)
        {
            container.RegisterForScope<IDomainValidator<LinkedItem>>(
                () => new Manager.Validation.DomainValidator<LinkedItem, int>(container.GetInstance<ILorbevelRequestContext>()));

            // Two filters come first: the current-project filter, then the parent-entity filter.
            // Only SetDateUpdated is stamped, with no SetDateCreated, unlike AppSetting.
            container.RegisterForScope<Core.BizLogic.IBizLogic<LinkedItem>>(
                () => new Manager.BizLogic.BizLogic<LinkedItem>(
                    container.GetInstance<Manager.BizLogic.Rules.IProjectSpecificDomainEntity.Filter.CurrentProjectFilter<LinkedItem>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IEmbeddedDomainEntity.Filter.ParentEntityInfoFilter<LinkedItem>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IProjectSpecificDomainEntity.Pre.SetProjectFromContext<LinkedItem>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IHasDateUpdated.Pre.SetDateUpdated<LinkedItem>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IHasUpdateUserId.Pre.SetUpdateUserId<LinkedItem>>()));
        }

        /// <summary>
        /// Same composite-filter layout as Requirement, with Release in place of the record type.
        /// </summary>
        private static void BizLogicForRelease(Container container)
        {
            container.RegisterForScope(
                () => new Manager.BizLogic.Rules.Common.Filter.OrComposite<Release>(
                    container.GetInstance<Manager.BizLogic.Rules.IHasAssignee.Filter.IsAssigneeFilter<Release>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IHasOwner.Filter.IsOwnerFilter<Release>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IHasCreator.Filter.IsCreatorFilter<Release>>()));

            container.RegisterForScope<IDomainValidator<Release>>(
                () => new Manager.Validation.DomainValidator<Release, int>(container.GetInstance<ILorbevelRequestContext>()));

            // The list matches Requirement's: composite filter, project stamp, update-user stamp.
            container.RegisterForScope<Core.BizLogic.IBizLogic<Release>>(
                () => new Manager.BizLogic.BizLogic<Release>(
                    container.GetInstance<Manager.BizLogic.Rules.Common.Filter.OrComposite<Release>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IProjectSpecificDomainEntity.Pre.SetProjectFromContext<Release>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IHasUpdateUserId.Pre.SetUpdateUserId<Release>>()));
        }

        /// <summary>
        /// Audit combines its own non-generic project filter with the attached-record rules used by
        /// Note and FileAttachment.
        /// </summary>
        private static void BizLogicForAudit(Container container)
        {
            container.RegisterForScope<IDomainValidator<Audit>>(
                () => new Manager.Validation.DomainValidator<Audit, Guid>(container.GetInstance<ILorbevelRequestContext>()));

            // AuditProjectFilter is resolved without a type argument, so it is a class written for
            // Audit alone. It precedes the generic ParentEntityInfoFilter.
            container.RegisterForScope<Core.BizLogic.IBizLogic<Audit>>(
                () => new Manager.BizLogic.BizLogic<Audit>(
                    container.GetInstance<Manager.BizLogic.Rules.Audit.Filter.AuditProjectFilter>(),
                    container.GetInstance<Manager.BizLogic.Rules.IEmbeddedDomainEntity.Filter.ParentEntityInfoFilter<Audit>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IHasFKId.Pre.SetFKIdFromContext<Audit>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IEntityCodeSpecificEntity.Pre.SetEntityCodeFromContext<Audit>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IProjectSpecificDomainEntity.Pre.SetProjectFromContext<Audit>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IHasUpdateUserId.Pre.SetUpdateUserId<Audit>>()));
        }

        /// <summary>
        /// FastEditAudit gets two filters and no Pre or Post rule, so nothing on it is stamped by
        /// this pipeline.
        /// </summary>
        private static void BizLogicForFastEditAudit(Container container)
        {
            container.RegisterForScope<IDomainValidator<FastEditAudit>>(
                () => new Manager.Validation.DomainValidator<FastEditAudit, int>(container.GetInstance<ILorbevelRequestContext>()));

            // AuditEntityCodeFilter is generic over the record, while
            // FilterBySourceOrDestinationId is a FastEditAudit-only class.
            container.RegisterForScope<Core.BizLogic.IBizLogic<FastEditAudit>>(
                () => new Manager.BizLogic.BizLogic<FastEditAudit>(
                    container.GetInstance<Manager.BizLogic.Rules.IEntityCodeSpecificEntity.Filter.AuditEntityCodeFilter<FastEditAudit>>(),
                    container.GetInstance<Manager.BizLogic.Rules.FastEditAudit.Filter.FilterBySourceOrDestinationId>()));
        }

        /// <summary>
        /// Test is the only record here whose pipeline ends with AddNewTestVersion. That Post rule
        /// follows a Test-specific filter and the creator, project and update-user stamps.
        /// </summary>
        private static void BizLogicForTest(Container container)
        {
            container.RegisterForScope<IDomainValidator<Test>>(
                () => new Manager.Validation.DomainValidator<Test, int>(container.GetInstance<ILorbevelRequestContext>()));

            // The filter and the Post rule are concrete Test-only classes, while the three Pre
            // stamps between them are the generic ones shared across records.
            container.RegisterForScope<Core.BizLogic.IBizLogic<Test>>(
                () => new Manager.BizLogic.BizLogic<Test>(
                container.GetInstance<Manager.BizLogic.Rules.ITest.Filter.TestFilter>(),
                container.GetInstance<Manager.BizLogic.Rules.IHasCreator.Pre.SetCreateUserId<Test>>(),
                container.GetInstance<Manager.BizLogic.Rules.IProjectSpecificDomainEntity.Pre.SetProjectFromContext<Test>>(),
                container.GetInstance<Manager.BizLogic.Rules.IHasUpdateUserId.Pre.SetUpdateUserId<Test>>(),
                container.GetInstance<Manager.BizLogic.Rules.Test.Post.AddNewTestVersion>()));
        }

        /// <summary>
        /// TestStep gets a TestFilter from ITestStep, a different class from the Test one in ITest,
        /// plus the SetStepSeq Pre rule and the project stamp. No user stamp is applied.
        /// </summary>
        private static void BizLogicForTestStep(Container container)
        {
            container.RegisterForScope<IDomainValidator<TestStep>>(
                () => new Manager.Validation.DomainValidator<TestStep, int>(container.GetInstance<ILorbevelRequestContext>()));

            // The filter and SetStepSeq are both non-generic TestStep classes. Only the project
            // stamp is shared with other records.
            container.RegisterForScope<Core.BizLogic.IBizLogic<TestStep>>(
                () => new Manager.BizLogic.BizLogic<TestStep>(
                container.GetInstance<Manager.BizLogic.Rules.ITestStep.Filter.TestFilter>(),
                container.GetInstance<Manager.BizLogic.Rules.ITestStep.Pre.SetStepSeq>(),
                container.GetInstance<Manager.BizLogic.Rules.IProjectSpecificDomainEntity.Pre.SetProjectFromContext<TestStep>>()));
        }

        /// <summary>
        /// Automation has no filter. Its two stamps are listed update user first, then project, the
        /// reverse of the order used by the other records in this file that take both.
        /// </summary>
        private static void BizLogicForAutomation(Container container)
        {
            container.RegisterForScope<IDomainValidator<Automation>>(
                () => new Manager.Validation.DomainValidator<Automation, int>(container.GetInstance<ILorbevelRequestContext>()));

            container.RegisterForScope<Core.BizLogic.IBizLogic<Automation>>(
                () => new Manager.BizLogic.BizLogic<Automation>(
                    container.GetInstance<Manager.BizLogic.Rules.IHasUpdateUserId.Pre.SetUpdateUserId<Automation>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IProjectSpecificDomainEntity.Pre.SetProjectFromContext<Automation>>()));
        }

        /// <summary>
        /// TestVersion only stamps the update user. With no filter and no project stamp, no rule
        /// here narrows reads or ties the record to a project.
        /// </summary>
        private static void BizLogicForTestVersion(Container container)
        {
            container.RegisterForScope<IDomainValidator<TestVersion>>(
               () => new Manager.Validation.DomainValidator<TestVersion, int>(container.GetInstance<ILorbevelRequestContext>()));

            container.RegisterForScope<Core.BizLogic.IBizLogic<TestVersion>>(
                () => new Manager.BizLogic.BizLogic<TestVersion>(
                    container.GetInstance<Manager.BizLogic.Rules.IHasUpdateUserId.Pre.SetUpdateUserId<TestVersion>>()));
        }

        /// <summary>
        /// SharedReport is limited by a creator filter written for it. It stamps the creation date
        /// and the creating user, with no update stamps.
        /// </summary>
        private static void BizLogicForSharedReport(Container container)
        {
            container.RegisterForScope<IDomainValidator<SharedReport>>(
                () => new Manager.Validation.DomainValidator<SharedReport, int>(container.GetInstance<ILorbevelRequestContext>()));

            container.RegisterForScope<Core.BizLogic.IBizLogic<SharedReport>>(
                () => new Manager.BizLogic.BizLogic<SharedReport>(
                    container.GetInstance<Manager.BizLogic.Rules.SharedReport.Filter.SharedReportCreatorFilter>(),
                    container.GetInstance<Manager.BizLogic.Rules.IHasDateCreated.Pre.SetDateCreated<SharedReport>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IHasCreator.Pre.SetCreateUserId<SharedReport>>()));
        }

        /// <summary>
        /// EmailAlert gets a validator and a BizLogic, but no rules at all.
        /// </summary>
        private static void BizLogicForEmailAlert(Container container)
        {
            container.RegisterForScope<IDomainValidator<EmailAlert>>(
                () => new Manager.Validation.DomainValidator<EmailAlert, int>(container.GetInstance<ILorbevelRequestContext>()));

            // BizLogic is built with no arguments, so its rule list is empty. TestRunResult is
            // registered the same way.
            container.RegisterForScope<Core.BizLogic.IBizLogic<EmailAlert>>(
                () => new Manager.BizLogic.BizLogic<EmailAlert>());
        }

        /// <summary>
        /// Alert: the e-mail alerts filter, the app code, dept, user and date stamps, SetAlertFields and the
        /// related-alert processing rule (the entity code is the alert's own: Bugs, Tests ...).
        /// </summary>
        private static void BizLogicForAlert(Container container)
        {
            container.RegisterForScope<IDomainValidator<Alert>>(
                () => new Manager.Validation.DomainValidator<Alert, int>(container.GetInstance<ILorbevelRequestContext>()));

            // Alert is filtered by EmailAlertsFilter rather than by the generic AppCodeFilter that
            // AppSetting and ListAlert use, yet it still takes the app-code stamp. SetAlertFields
            // follows the generic stamps, and the Post rule is last.
            container.RegisterForScope<Core.BizLogic.IBizLogic<Alert>>(
                () => new Manager.BizLogic.BizLogic<Alert>(
                    container.GetInstance<Manager.BizLogic.Rules.EmailAlert.Filter.EmailAlertsFilter>(),
                    container.GetInstance<Manager.BizLogic.Rules.IAppCodeSpecificEntity.Pre.SetAppCode<Alert>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IDeptSpecificDomainEntity.Pre.SetDeptId<Alert>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IHasUpdateUserId.Pre.SetUpdateUserId<Alert>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IHasDateCreated.Pre.SetDateCreated<Alert>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IHasDateUpdated.Pre.SetDateUpdated<Alert>>(),
                    container.GetInstance<Manager.BizLogic.Rules.EmailAlert.Pre.SetAlertFields<Alert>>(),
                    container.GetInstance<Manager.BizLogic.Rules.EmailAlert.Post.AlertProcessRelatedAlerts<Alert>>()));
        }

        /// <summary>
        /// SsoSetting runs a single Pre rule written for it, and no filter applies.
        /// </summary>
        private static void BizLogicForSsoSetting(Container container)
        {
            container.RegisterForScope<IDomainValidator<SsoSetting>>(
                () => new Manager.Validation.DomainValidator<SsoSetting, int>(container.GetInstance<ILorbevelRequestContext>()));

            container.RegisterForScope<Core.BizLogic.IBizLogic<SsoSetting>>(
                () => new Manager.BizLogic.BizLogic<SsoSetting>(
                    container.GetInstance<Manager.BizLogic.Rules.ISsoSetting.Pre.SetSsoSettings>()));
        }

        /// <summary>
        /// ListAlert is scoped by app code and entity code: the two filters come first, then the stamps of those codes,
        /// the department, the update user and the dates, then its record-specific pre-save rule and the related alerts.
        /// </summary>
        private static void BizLogicForListAlert(Container container)
        {
            container.RegisterForScope<IDomainValidator<ListAlert>>(
                () => new Manager.Validation.DomainValidator<ListAlert, int>(container.GetInstance<ILorbevelRequestContext>()));

            // Compared with Alert, ListAlert swaps EmailAlertsFilter for the generic AppCodeFilter
            // and EntityCodeFilter, adds the entity-code stamp, and uses SetListAlert in place of
            // SetAlertFields. It shares the generic AlertProcessRelatedAlerts Post rule, here
            // closed over ListAlert.
            container.RegisterForScope<Core.BizLogic.IBizLogic<ListAlert>>(
                () => new Manager.BizLogic.BizLogic<ListAlert>(
                    container.GetInstance<Manager.BizLogic.Rules.IAppCodeSpecificEntity.Filter.AppCodeFilter<ListAlert>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IEntityCodeSpecificEntity.Filter.EntityCodeFilter<ListAlert>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IAppCodeSpecificEntity.Pre.SetAppCode<ListAlert>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IDeptSpecificDomainEntity.Pre.SetDeptId<ListAlert>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IEntityCodeSpecificEntity.Pre.SetEntityCodeFromContext<ListAlert>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IHasUpdateUserId.Pre.SetUpdateUserId<ListAlert>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IHasDateCreated.Pre.SetDateCreated<ListAlert>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IHasDateUpdated.Pre.SetDateUpdated<ListAlert>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IListAlert.Pre.SetListAlert>(),
                    container.GetInstance<Manager.BizLogic.Rules.EmailAlert.Post.AlertProcessRelatedAlerts<ListAlert>>()));
        }

        /// <summary>
        /// TestSet repeats the Defect layout without the custom-field rule.
        /// </summary>
        private static void BizLogicForTestSet(Container container)
        {
            container.RegisterForScope(
                () => new Manager.BizLogic.Rules.Common.Filter.OrComposite<TestSet>(
                    container.GetInstance<Manager.BizLogic.Rules.IHasAssignee.Filter.IsAssigneeFilter<TestSet>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IHasOwner.Filter.IsOwnerFilter<TestSet>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IHasCreator.Filter.IsCreatorFilter<TestSet>>()));

            container.RegisterForScope<IDomainValidator<TestSet>>(
                () => new Manager.Validation.DomainValidator<TestSet, int>(container.GetInstance<ILorbevelRequestContext>()));

            // Same three-item list as Requirement and Release, with TestSet in every generic
            // argument.
            container.RegisterForScope<Core.BizLogic.IBizLogic<TestSet>>(
                () => new Manager.BizLogic.BizLogic<TestSet>(
                    container.GetInstance<Manager.BizLogic.Rules.Common.Filter.OrComposite<TestSet>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IProjectSpecificDomainEntity.Pre.SetProjectFromContext<TestSet>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IHasUpdateUserId.Pre.SetUpdateUserId<TestSet>>()));
        }

        /// <summary>
        /// TestSetItem puts its own TestSetItemFilter before the ownership composite and stamps
        /// only the update user. Unlike TestSet, it has no project stamp.
        /// </summary>
        private static void BizLogicForTestSetItem(Container container)
        {
            container.RegisterForScope(
                () => new Manager.BizLogic.Rules.Common.Filter.OrComposite<TestSetItem>(
                    container.GetInstance<Manager.BizLogic.Rules.IHasAssignee.Filter.IsAssigneeFilter<TestSetItem>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IHasOwner.Filter.IsOwnerFilter<TestSetItem>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IHasCreator.Filter.IsCreatorFilter<TestSetItem>>()));

            container.RegisterForScope<IDomainValidator<TestSetItem>>(
                () => new Manager.Validation.DomainValidator<TestSetItem, int>(container.GetInstance<ILorbevelRequestContext>()));

            // Both leading arguments are filters, so TestSetItem is narrowed by two filter objects
            // and gets one stamp.
            container.RegisterForScope<Core.BizLogic.IBizLogic<TestSetItem>>(
                () => new Manager.BizLogic.BizLogic<TestSetItem>(
                    container.GetInstance<Manager.BizLogic.Rules.TestSetItem.Filter.TestSetItemFilter>(),
                    container.GetInstance<Manager.BizLogic.Rules.Common.Filter.OrComposite<TestSetItem>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IHasUpdateUserId.Pre.SetUpdateUserId<TestSetItem>>()));
        }

        /// <summary>
        /// TestConfiguration follows TestSetItem's shape, but its composite holds two filters,
        /// owner and creator, with no assignee filter.
        /// </summary>
        private static void BizLogicForTestConfiguration(Container container)
        {
            // Registered by concrete type like the other composites, but built from two filters
            // rather than three.
            container.RegisterForScope(
                () => new Manager.BizLogic.Rules.Common.Filter.OrComposite<TestConfiguration>(
                    container.GetInstance<Manager.BizLogic.Rules.IHasOwner.Filter.IsOwnerFilter<TestConfiguration>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IHasCreator.Filter.IsCreatorFilter<TestConfiguration>>()));

            container.RegisterForScope<IDomainValidator<TestConfiguration>>(
                () => new Manager.Validation.DomainValidator<TestConfiguration, int>(container.GetInstance<ILorbevelRequestContext>()));

            // The record-specific TestConfigurationFilter is listed ahead of the composite, as
            // with TestSetItem.
            container.RegisterForScope<Core.BizLogic.IBizLogic<TestConfiguration>>(
                () => new Manager.BizLogic.BizLogic<TestConfiguration>(
                    container.GetInstance<Manager.BizLogic.Rules.TestConfiguration.Filter.TestConfigurationFilter>(),
                    container.GetInstance<Manager.BizLogic.Rules.Common.Filter.OrComposite<TestConfiguration>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IHasUpdateUserId.Pre.SetUpdateUserId<TestConfiguration>>()));
        }

        /// <summary>
        /// TestRun and TestRunItem are registered identically apart from the record type: no filter
        /// and only the project stamp.
        /// </summary>
        private static void BizLogicForTestRun(Container container)
        {
            container.RegisterForScope<IDomainValidator<TestRun>>(
            () => new Manager.Validation.DomainValidator<TestRun, int>(container.GetInstance<ILorbevelRequestContext>()));

            container.RegisterForScope<Core.BizLogic.IBizLogic<TestRun>>(
                () => new Manager.BizLogic.BizLogic<TestRun>(
                    container.GetInstance<Manager.BizLogic.Rules.IProjectSpecificDomainEntity.Pre.SetProjectFromContext<TestRun>>()));
        }

        private static void BizLogicForTestRunItem(Container container)
        {
            container.RegisterForScope<IDomainValidator<TestRunItem>>(
            () => new Manager.Validation.DomainValidator<TestRunItem, int>(container.GetInstance<ILorbevelRequestContext>()));

            container.RegisterForScope<Core.BizLogic.IBizLogic<TestRunItem>>(
                () => new Manager.BizLogic.BizLogic<TestRunItem>(
                    container.GetInstance<Manager.BizLogic.Rules.IProjectSpecificDomainEntity.Pre.SetProjectFromContext<TestRunItem>>()));
        }

        /// <summary>
        /// TestRunResult gets neither filter nor stamps, and its BizLogic is constructed empty like
        /// EmailAlert's.
        /// </summary>
        private static void BizLogicForTestRunResult(Container container)
        {
            container.RegisterForScope<IDomainValidator<TestRunResult>>(
                () => new Manager.Validation.DomainValidator<TestRunResult, int>(container.GetInstance<ILorbevelRequestContext>()));

            container.RegisterForScope<Core.BizLogic.IBizLogic<TestRunResult>>(
                () => new Manager.BizLogic.BizLogic<TestRunResult>());
        }

        /// <summary>
        /// TestToken uses only the SetTestTokenSeq Pre rule, a concrete TestToken class, with no
        /// filter or user stamps.
        /// </summary>
        private static void BizLogicForTestToken(Container container)
        {
            container.RegisterForScope<IDomainValidator<TestToken>>(
               () => new Manager.Validation.DomainValidator<TestToken, int>(container.GetInstance<ILorbevelRequestContext>()));

            container.RegisterForScope<Core.BizLogic.IBizLogic<TestToken>>(
                () => new Manager.BizLogic.BizLogic<TestToken>(
                    container.GetInstance<Manager.BizLogic.Rules.TestToken.Pre.SetTestTokenSeq>()));
        }

        /// <summary>
        /// Project has the largest setup in this file: the only validator given extra checks, two
        /// filters, five Pre rules and four Post rules.
        /// </summary>
        private static void BizLogicForProject(Container container)
        {
            // Besides the request context, three Project checks are passed in this order: unique
            // name, last-project delete, then edition project limit. Every other validator in this
            // file gets the context alone.
            container.RegisterForScope<IDomainValidator<Project>>(
                () => new Manager.Validation.DomainValidator<Project, int>(container.GetInstance<ILorbevelRequestContext>(),
                    container.GetInstance<Manager.Validation.Rules.Project.CheckProjectNameIsUnique>(),
                    container.GetInstance<Manager.Validation.Rules.Project.CheckLastProjectDelete>(),
                    container.GetInstance<Manager.Validation.Rules.Project.CheckEditionMaxProjects>()));

            // Project is scoped by department rather than by project: the department filter and
            // department stamp replace the project rules other records use, and
            // ContextAllowedProjectsFilter is a second filter. WriteAudit is used only here in
            // this file.
            container.RegisterForScope<Core.BizLogic.IBizLogic<Project>>(
                () => new Manager.BizLogic.BizLogic<Project>(
                    container.GetInstance<Manager.BizLogic.Rules.IDeptSpecificDomainEntity.Filter.CurrentDeptFilter<Project>>(),
                    container.GetInstance<Manager.BizLogic.Rules.Project.Filter.ContextAllowedProjectsFilter>(),
                    container.GetInstance<Manager.BizLogic.Rules.IDeptSpecificDomainEntity.Pre.SetDeptId<Project>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IHasDateCreated.Pre.SetDateCreated<Project>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IHasDateUpdated.Pre.SetDateUpdated<Project>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IHasUpdateUserId.Pre.SetUpdateUserId<Project>>(),
                    container.GetInstance<Manager.BizLogic.Rules.Project.Pre.SetProjectFields>(),
                    container.GetInstance<Manager.BizLogic.Rules.Common.Post.WriteAudit<Project>>(),
                    container.GetInstance<Manager.BizLogic.Rules.Project.Post.AddSecurityForNewProject>(),
                    container.GetInstance<Manager.BizLogic.Rules.Project.Post.CreateGridsForDeptEntities>(),
                    container.GetInstance<Manager.BizLogic.Rules.ICustomSpecificDomainEntity.Post.WriteCustomFieldValues<Project>>()));
        }

        /// <summary>
        /// ProjectPlan is filtered to the current project but, unlike LinkedItem, gets no project
        /// stamp. Its only Pre rule is StatusTemporalTransition.
        /// </summary>
        private static void BizLogicForProjectPlan(Container container)
        {
            container.RegisterForScope<IDomainValidator<ProjectPlan>>(
                () => new Manager.Validation.DomainValidator<ProjectPlan, int>(container.GetInstance<ILorbevelRequestContext>()));

            // The filter is listed ahead of the single Pre rule.
            container.RegisterForScope<Core.BizLogic.IBizLogic<ProjectPlan>>(
                () => new Manager.BizLogic.BizLogic<ProjectPlan>(
                    container.GetInstance<Manager.BizLogic.Rules.IProjectSpecificDomainEntity.Filter.CurrentProjectFilter<ProjectPlan>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IHasStatusCode.Pre.StatusTemporalTransition<ProjectPlan>>()));
        }

        /// <summary>
        /// TestSchedule uses a two-filter owner and creator composite, like TestConfiguration.
        /// </summary>
        private static void BizLogicForTestSchedule(Container container)
        {
            container.RegisterForScope(
                () => new Manager.BizLogic.Rules.Common.Filter.OrComposite<TestSchedule>(
                    container.GetInstance<Manager.BizLogic.Rules.IHasOwner.Filter.IsOwnerFilter<TestSchedule>>(),
                    container.GetInstance<Manager.BizLogic.Rules.IHasCreator.Filter.IsCreatorFilter<TestSchedule>>()));

            container.RegisterForScope<IDomainValidator<TestSchedule>>(
                () => new Manager.Validation.DomainValidator<TestSchedule, int>(container.GetInstance<ILorbevelRequestContext>()));

            // Here the project stamp precedes the composite filter. This is the only BizLogic in
            // this file that lists a Pre rule before a filter.
            container.RegisterForScope<Core.BizLogic.IBizLogic<TestSchedule>>(
                () => new Manager.BizLogic.BizLogic<TestSchedule>(
                    container.GetInstance<Manager.BizLogic.Rules.IProjectSpecificDomainEntity.Pre.SetProjectFromContext<TestSchedule>>(),
                    container.GetInstance<Manager.BizLogic.Rules.Common.Filter.OrComposite<TestSchedule>>()));
        }
    }
}
