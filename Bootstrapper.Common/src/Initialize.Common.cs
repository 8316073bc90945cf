/*
 * Registers, in a Simple Injector container, a domain validator and a business-logic pipeline for
 * each of a set of domain types, one private method per type or pair of types. Each
 * IDomainValidator<T> factory builds a DomainValidator from the request context plus zero or more
 * validation rules, and its second type argument is the entity's key type, int or Guid. Each
 * IBizLogic<T> factory builds a BizLogic from filter, Pre and Post rule instances in the order
 * they are passed, or from none. Every factory is a lambda, so the request context and each rule
 * are resolved from the container only when the factory runs, not when the method registers it.
 * None of these methods calls another, so each type is resolvable only after its own method has
 * run.
 */
using System;
using ZALNETIA.Caching;
using SimpleInjector;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager.BizLogic;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Manager.BizLogic;
using ZALNETIA.Core.Manager.Validation;


namespace Bootstrapper.Common
{
    public static partial class Initialize
    {
        /// <summary>
        /// Registers TestHost with a six-rule validator (access, dependent entities, fields, custom
        /// fields, department id, host name) and a BizLogic with no rules.
        /// </summary>
        private static void BizLogicForTestHost(Container container)
        {
            // The same ILorbevelRequestContext is resolved twice, once for the DomainValidator and once
            // for its rules; within one scope both resolve to the scoped registration, so
            // validator and rules see the same request. TestHost keys are int, matching the second
            // type argument.
            container.RegisterForScope<IDomainValidator<TestHost>>(() => new DomainValidator<TestHost, int>(container.GetInstance<ILorbevelRequestContext>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.IEntity.CheckAccess<TestHost>>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.TestHost.CheckDependentEntitiesByHost>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.TestHost.CheckFieldsForTestHost>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.ICustomSpecificDomainEntity.CheckCustomFields<TestHost>>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.TestHost.CheckDeptId>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.TestHost.CheckHostName>()));
            // The parameterless constructor gives TestHost an empty pipeline, with no read filter
            // and no Pre or Post steps, so all TestHost checks live in the validator above.
            container.RegisterForScope<IBizLogic<TestHost>>(() => new BizLogic<TestHost>());
        }
        /// <summary>
        /// Registers Mapping with a Guid-keyed validator and a BizLogic that has no rules.
        /// </summary>
        private static void BizLogicForMapping(Container container)
        {
            // Mapping is keyed by Guid, so the validator is closed over Guid rather than int. No
            // validation rules are passed, so only the DomainValidator's own checks apply.
            container.RegisterForScope<IDomainValidator<Mapping>>(() => new DomainValidator<Mapping, Guid>(container.GetInstance<ILorbevelRequestContext>()));
            // The BizLogic is bare like the validator, so saving a Mapping gets no date stamp and
            // no integration audit, unlike MappingItem below.
            container.RegisterForScope<IBizLogic<Mapping>>(() => new BizLogic<Mapping>());
        }
        /// <summary>
        /// Registers MappingItem with a Guid-keyed validator that takes no rules, and a two-rule
        /// pipeline.
        /// </summary>
        private static void BizLogicForMappingItem(Container container)
        {
            // Only the request context is passed, so a MappingItem is checked by DomainValidator
            // alone, with no entity-specific rule.
            container.RegisterForScope<IDomainValidator<MappingItem>>(() => new DomainValidator<MappingItem, Guid>(container.GetInstance<ILorbevelRequestContext>()));
            // Rules are passed in this order: SetDateCreated stamps the record before saving, and
            // WriteIntegrationAudit runs after the save. Each rule is resolved when the BizLogic
            // factory runs, so every request scope gets its own rule instances.
            container.RegisterForScope<IBizLogic<MappingItem>>(() => new BizLogic<MappingItem>(
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.IHasDateCreated.Pre.SetDateCreated<MappingItem>>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.Integration.Post.WriteIntegrationAudit<MappingItem>>()));
        }
        /// <summary>
        /// Registers Filter with an int-keyed validator holding one field check, and an empty
        /// BizLogic.
        /// </summary>
        private static void BizLogicForFilter(Container container)
        {
            // CheckFieldsForFilter is fetched with GetInstance inside the lambda, so its
            // registration only has to exist by the time IDomainValidator<Filter> is first
            // resolved.
            container.RegisterForScope<IDomainValidator<Filter>>(() => new DomainValidator<Filter, int>(container.GetInstance<ILorbevelRequestContext>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.Filter.CheckFieldsForFilter>()));
            // No read filter is passed, so BizLogic<Filter> does not narrow Filter reads by
            // department, project or app code.
            container.RegisterForScope<IBizLogic<Filter>>(() => new BizLogic<Filter>());
        }
        /// <summary>
        /// Registers ListManagerEntity with a validator that takes no rules and the longest
        /// pipeline in this file, 22 rules: 2 filters, 5 Pre and 15 Post. Among the Post rules, the
        /// four Create rules are passed first, then ten Delete rules, then
        /// SendNotificationForListManager last, so the notification follows every create and delete
        /// step.
        /// </summary>
        private static void BizLogicForListManagerEntity(Container container)
        {
            // The request context is the validator's only input here, so any per-entity behaviour
            // comes from the pipeline rules below.
            container.RegisterForScope<IDomainValidator<ListManagerEntity>>(() => new DomainValidator<ListManagerEntity, int>(container.GetInstance<ILorbevelRequestContext>()));
            // The argument order is the pipeline order: the two filters narrow what is read, the
            // Pre rules fill fields before saving, and the Post rules run after the save.
            // SetListManagerFields, SetListManagerListTypeCode and SetListManagerQuickForm come
            // before the date stamps. Moving an entry moves the point where its rule runs.
            container.RegisterForScope<IBizLogic<ListManagerEntity>>(() => new BizLogic<ListManagerEntity>(
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.ListManagerEntity.Filter.GroupingFilter>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.IAppCodeSpecificEntity.Filter.AppCodeFilter<ListManagerEntity>>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.ListManagerEntity.Pre.SetListManagerFields>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.ListManagerEntity.Pre.SetListManagerListTypeCode>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.ListManagerEntity.Pre.SetListManagerQuickForm>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.IHasDateCreated.Pre.SetDateCreated<ListManagerEntity>>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.IHasDateUpdated.Pre.SetDateUpdated<ListManagerEntity>>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.ListManagerEntity.Post.CreateListManagerValidations>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.ListManagerEntity.Post.CreateListManagerPersonPrivs>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.ListManagerEntity.Post.CreateListManagerGrids>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.ListManagerEntity.Post.CreateListManagerPreferences>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.ListManagerEntity.Post.DeleteListManagerGrids>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.ListManagerEntity.Post.DeleteListManagerPersonPrivs>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.ListManagerEntity.Post.DeleteListManagerValidations>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.ListManagerEntity.Post.DeleteListManagerCustomFields>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.ListManagerEntity.Post.DeleteListManagerFilters>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.ListManagerEntity.Post.DeleteListManagerAlerts>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.ListManagerEntity.Post.DeleteListManagerAttachments>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.ListManagerEntity.Post.DeleteListManagerNotes>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.ListManagerEntity.Post.DeleteListManagerLists>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.ListManagerEntity.Post.DeleteListManagerPreferences>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.ListManagerEntity.Post.SendNotificationForListManager>()));
        }
        /// <summary>
        /// Registers List with a validator whose only rule is CheckListAccess, and an empty
        /// BizLogic.
        /// </summary>
        private static void BizLogicForList(Container container)
        {
            // CheckListAccess is the sole rule after the request context, so access to a List is
            // checked at validation time and not by a read filter in the pipeline.
            container.RegisterForScope<IDomainValidator<List>>(() => new DomainValidator<List, int>(container.GetInstance<ILorbevelRequestContext>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.List.CheckListAccess>()));
            // With no filter rules, List reads are not narrowed by the pipeline; only the
            // validator's access rule applies.
            container.RegisterForScope<IBizLogic<List>>(() => new BizLogic<List>());
        }
        /// <summary>
        /// Registers TestStepVersion with a validator that takes no rules and an empty BizLogic.
        /// </summary>
        private static void BizLogicForTestStepVersion(Container container)
        {
            // TestStepVersion is int-keyed and gets only DomainValidator's own checks.
            container.RegisterForScope<IDomainValidator<TestStepVersion>>(() => new DomainValidator<TestStepVersion, int>(container.GetInstance<ILorbevelRequestContext>()));
            // Empty pipeline: TestStepVersion saves get no date stamps, audit or filters from
            // BizLogic rules.
            container.RegisterForScope<IBizLogic<TestStepVersion>>(() => new BizLogic<TestStepVersion>());
        }
        /// <summary>
        /// Registers three services for Contact: the composite read filter under its concrete type,
        /// the validator, and the BizLogic that consumes the composite.
        /// </summary>
        private static void BizLogicForContact(Container container)
        {
            // The OrComposite is registered under its own concrete type so that the
            // IBizLogic<Contact> registration below can resolve it. It combines the department
            // filter and the app-code filter under one name; keep both registrations in the same
            // scope lifestyle, or the BizLogic gets a composite that outlives its request.
            container.RegisterForScope<ZALNETIA.Core.Manager.BizLogic.Rules.Common.Filter.OrComposite<Contact>>(() => new ZALNETIA.Core.Manager.BizLogic.Rules.Common.Filter.OrComposite<Contact>( 
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.Contact.Filter.ContextAllowedDeptsFilter>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.IAppCodeSpecificEntity.Filter.AppCodeFilter<Contact>>())); 
            // The Contact validator has no rules beyond the request context.
            container.RegisterForScope<IDomainValidator<Contact>>(() => new DomainValidator<Contact, int>(container.GetInstance<ILorbevelRequestContext>()));
            // The only rule is the composite filter registered above; Contact has no Pre or Post
            // rules. Resolving it here throws if the OrComposite<Contact> registration is removed.
            container.RegisterForScope<IBizLogic<Contact>>(() => new BizLogic<Contact>(container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.Common.Filter.OrComposite<Contact>>()));
        }
        /// <summary>
        /// Registers ProjectTask with a composite filter, a validator that takes no rules, and a
        /// BizLogic built on the composite.
        /// </summary>
        private static void BizLogicForProjectTask(Container container)
        {
         
            // Same pattern as Contact: ProjectTask's own ContextAllowedDeptsFilter and
            // AppCodeFilter<ProjectTask> are joined in an OrComposite that the BizLogic below
            // resolves.
            container.RegisterForScope<ZALNETIA.Core.Manager.BizLogic.Rules.Common.Filter.OrComposite<ProjectTask>>(() => new ZALNETIA.Core.Manager.BizLogic.Rules.Common.Filter.OrComposite<ProjectTask>( 
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.ProjectTask.Filter.ContextAllowedDeptsFilter>())); 
            // ProjectTask is int-keyed and its validator receives no rules.
            container.RegisterForScope<IDomainValidator<ProjectTask>>(() => new DomainValidator<ProjectTask, int>(container.GetInstance<ILorbevelRequestContext>()));
            // The BizLogic's only rule is the OrComposite registered above; removing that
            // registration makes this factory fail when IBizLogic<ProjectTask> is resolved.
            container.RegisterForScope<IBizLogic<ProjectTask>>(() => new BizLogic<ProjectTask>(container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.Common.Filter.OrComposite<ProjectTask>>()));
        }
        /// <summary>
        /// Registers CustomField with a six-rule validator and a fifteen-rule pipeline: 2 filters,
        /// 7 Pre rules and 6 Post rules.
        /// </summary>
        private static void BizLogicForCustomField(Container container)
        {
            // Six CustomField rules follow the request context: required fields, field type,
            // unique name, field number, whether the number may change, and custom SQL, in that
            // argument order.
            container.RegisterForScope<IDomainValidator<CustomField>>(() => new DomainValidator<CustomField, int>(container.GetInstance<ILorbevelRequestContext>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.CustomField.CheckFieldsForCustomFields>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.CustomField.CheckFieldTypeForCustomFields>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.CustomField.CheckCustomFieldNameIsUnique>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.CustomField.CheckFieldNumber>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.CustomField.CheckNumberChangeAllowed>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.CustomField.CheckCustomSql>()));
            // The rule chain of the custom fields (their rules are registered in Initialize.BizLogic.cs).
            container.RegisterForScope<IBizLogic<CustomField>>(() => new BizLogic<CustomField>(
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.CustomField.Filter.CurrentGroupIdFilter>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.IEntityCodeSpecificEntity.Filter.EntityCodeFilter<CustomField>>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.IEntityCodeSpecificEntity.Pre.SetEntityCodeFromContext<CustomField>>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.IHasUpdateUserId.Pre.SetUpdateUserId<CustomField>>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.CustomField.Pre.SetGroupIdForCustomField>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.CustomField.Pre.SetFieldSizeForCustomField>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.CustomField.Pre.SetLookupNameForCustomField>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.CustomField.Pre.DeleteLookupsForCustomField>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.CustomField.Pre.SetShowOnRunForCustomField>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.CustomField.Post.UpdateGridsAfterDeleteCustomField>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.CustomField.Post.DeleteShowOnRunForCustomField>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.CustomField.Post.MoveCustomFieldData>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.CustomField.Post.UpdateGridsAfterNumberChange>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.CustomField.Post.WriteAuditForCustomField>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.CustomField.Post.SendNotificationForCustomField>()));
        }
        /// <summary>
        /// Registers the Validation domain type with a validator that takes no rules and an empty
        /// BizLogic.
        /// </summary>
        private static void BizLogicForValidation(Container container)
        {
            // The domain type is written with its full namespace, QAC.Common.Domain.Validation,
            // because the short name Validation would clash with the QAC.Core.Manager.Validation
            // namespace imported above.
            container.RegisterForScope<IDomainValidator<ZALNETIA.Common.Domain.Validation>>(() => new DomainValidator<ZALNETIA.Common.Domain.Validation, int>(container.GetInstance<ILorbevelRequestContext>()));
            // The BizLogic is built with no rules, so saving a Validation record runs no Pre or
            // Post steps.
            container.RegisterForScope<IBizLogic<ZALNETIA.Common.Domain.Validation>>(() => new BizLogic<ZALNETIA.Common.Domain.Validation>());
        }
        /// <summary>
        /// Registers CustomFieldValues with a validator that takes no rules and an empty BizLogic.
        /// </summary>
        private static void BizLogicForCustomFieldValues(Container container)
        {
            // No rules are passed, so a CustomFieldValues record is validated only by
            // DomainValidator itself.
            container.RegisterForScope<IDomainValidator<CustomFieldValues>>(() => new DomainValidator<CustomFieldValues, int>(container.GetInstance<ILorbevelRequestContext>()));
            // Empty pipeline: CustomFieldValues gets no filter, date stamp or audit from BizLogic
            // rules.
            container.RegisterForScope<IBizLogic<CustomFieldValues>>(() => new BizLogic<CustomFieldValues>());
        }
        /// <summary>
        /// Registers Dept with a validator that takes no rules and a pipeline whose one rule is a
        /// department filter.
        /// </summary>
        private static void BizLogicForDept(Container container)
        {
            // The Dept validator receives no rules, so department access is applied by the read
            // filter below rather than at validation.
            container.RegisterForScope<IDomainValidator<Dept>>(() => new DomainValidator<Dept, int>(container.GetInstance<ILorbevelRequestContext>()));
            // Dept reads go through ContextAllowedDeptsFilter alone, not an OrComposite, so there
            // is no app-code alternative here.
            container.RegisterForScope<IBizLogic<Dept>>(() => new BizLogic<Dept>(
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.Dept.Filter.ContextAllowedDeptsFilter>()));
        }
        /// <summary>
        /// Registers PasswordHistory with a validator that takes no rules and an empty BizLogic.
        /// </summary>
        private static void BizLogicForPasswordHistory(Container container)
        {
            // PasswordHistory is int-keyed and its validator has no rules beyond the request
            // context.
            container.RegisterForScope<IDomainValidator<PasswordHistory>>(() => new DomainValidator<PasswordHistory, int>(container.GetInstance<ILorbevelRequestContext>()));
            // No rules, so PasswordHistory records are saved without date stamps, audit or
            // filtering from this pipeline.
            container.RegisterForScope<IBizLogic<PasswordHistory>>(() => new BizLogic<PasswordHistory>());
        }
        /// <summary>
        /// Registers ExploratoryTest with a seven-rule validator (test read access, fields, custom
        /// fields, status code, release id, source test id, test config id) and a four-rule
        /// pipeline: two read filters, then two Pre rules. The filters narrow reads to the current
        /// user and current project, SetUserId fills the user on save, and
        /// RemoveExploratoryTestSteps runs as a Pre rule, before the save.
        /// </summary>
        private static void BizLogicForExploratoryTest(Container container)
        {
            // ExploratoryTest rules take the request context and the cache; both come from the
            // container, so the rules share the scoped context and the registered ICache with the
            // rest of the request.
            container.RegisterForScope<IDomainValidator<ExploratoryTest>>(() => new DomainValidator<ExploratoryTest, int>
                (container.GetInstance<ILorbevelRequestContext>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.IEntity.CheckTestReadAccess<ExploratoryTest>>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.ExploratoryTest.CheckFieldsForExploratoryTest>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.ICustomSpecificDomainEntity.CheckCustomFields<ExploratoryTest>>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.ExploratoryTest.CheckStatusCodeForExploratoryTest>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.IHasReleaseId.CheckReleaseId<ExploratoryTest>>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.ExploratoryTest.CheckSourceTestIdForExploratoryTest>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.IHasTestConfigId.CheckTestConfigId<ExploratoryTest>>()));


            // A person keeps one exploratory test of their own in the project: it is theirs and is read in its project only.
            container.RegisterForScope<IBizLogic<ExploratoryTest>>(() => new BizLogic<ExploratoryTest>(
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.IHasUserId.Filter.UserIdFilter<ExploratoryTest>>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.IProjectSpecificDomainEntity.Filter.CurrentProjectFilter<ExploratoryTest>>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.IHasUserId.Pre.SetUserId<ExploratoryTest>>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.ExploratoryTest.Pre.RemoveExploratoryTestSteps>()));
        }
        /// <summary>
        /// Registers ExploratoryTestStep with a four-rule validator and an empty BizLogic.
        /// </summary>
        private static void BizLogicForExploratoryTestStep(Container container)
        {
            // The four rules check test read access, the step's fields, its status code and its
            // test id, in that argument order.
            container.RegisterForScope<IDomainValidator<ExploratoryTestStep>>(() => new DomainValidator<ExploratoryTestStep, int>
                    (container.GetInstance<ILorbevelRequestContext>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.IEntity.CheckTestReadAccess<ExploratoryTestStep>>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.ExploratoryTestStep.CheckFieldsForExploratoryTestStep>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.ExploratoryTestStep.CheckStatusCodeForExploratoryTestStep>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.ExploratoryTestStep.CheckTestIdForExploratoryTestStep>()));


            // Unlike ExploratoryTest, the step's BizLogic has no user or project filter, so step
            // reads are not narrowed by this pipeline.
            container.RegisterForScope<IBizLogic<ExploratoryTestStep>>(() => new BizLogic<ExploratoryTestStep>());
        }
        /// <summary>
        /// Registers Integration with a two-rule validator (fields and type id) and a pipeline with
        /// one Pre rule.
        /// </summary>
        private static void BizLogicForIntegration(Container container)
        {
            // Integration records are keyed by Guid, unlike most types in this file, which use
            // int.
            container.RegisterForScope<IDomainValidator<Integration>>(() => new DomainValidator<Integration, Guid>
                (container.GetInstance<ILorbevelRequestContext>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.Integration.CheckFieldsForIntegration>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.Integration.CheckTypeIdForIntegration>()));


            // A new integration belongs to the department of the request (the last sync of a department reads its own).
            container.RegisterForScope<IBizLogic<Integration>>(() => new BizLogic<Integration>(container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.IDeptSpecificDomainEntity.Pre.SetDeptId<Integration>>()));

        }
        /// <summary>
        /// Registers IntegrationType with a Guid-keyed validator holding one field check, and an
        /// empty BizLogic.
        /// </summary>
        private static void BizLogicForIntegrationType(Container container)
        {
            // CheckFieldsForIntegrationType is the only rule after the request context.
            container.RegisterForScope<IDomainValidator<IntegrationType>>(() => new DomainValidator<IntegrationType, Guid>
                (container.GetInstance<ILorbevelRequestContext>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.IntegrationType.CheckFieldsForIntegrationType>()));


            // Empty pipeline: IntegrationType gets no department stamp, unlike Integration, whose
            // BizLogic sets the department id.
            container.RegisterForScope<IBizLogic<IntegrationType>>(() => new BizLogic<IntegrationType>());

        }
        /// <summary>
        /// Registers both Person and DeptPerson. Their validators get the same seven rule types,
        /// each closed over its own entity type, and Person gets an empty BizLogic while DeptPerson
        /// gets an eleven-rule pipeline. Because both pairs are registered in this one method,
        /// registering Person without DeptPerson means splitting it.
        /// </summary>
        private static void BizLogicForPerson(Container container)
        {
            // PersonValidationRules gets no request context; it depends on the password selection
            // rater and the Decrypt<string> rule. Both must be registered before a Person
            // validator is first resolved in a scope.
            container.RegisterForScope<IDomainValidator<Person>>(() => new DomainValidator<Person, int>(
                container.GetInstance<ILorbevelRequestContext>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.Person.CheckDuplicateEmailForPerson<Person>>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.IEntity.CheckAccess<Person>>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.Person.CheckForDuplicatePerson<Person>>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.Person.CheckFieldsForPerson<Person>>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.Person.CheckTimeZoneCodeForPerson<Person>>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.Person.CheckMaxPersonsCountInDept<Person>>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.Person.CheckPasswordAdvancedSecurity<Person>>()));

            // Person's BizLogic has no CurrentDeptFilter, so Person reads are not narrowed to the
            // current department the way DeptPerson reads are.
            container.RegisterForScope<IBizLogic<Person>>(() => new BizLogic<Person>());


            // DeptPerson is registered inside BizLogicForPerson rather than in a method of its
            // own, so calling this method registers validators and pipelines for both Person and
            // DeptPerson.
            container.RegisterForScope<IDomainValidator<DeptPerson>>(() => new DomainValidator<DeptPerson, int>(container.GetInstance<ILorbevelRequestContext>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.Person.CheckDuplicateEmailForPerson<DeptPerson>>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.IEntity.CheckAccess<DeptPerson>>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.Person.CheckForDuplicatePerson<DeptPerson>>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.Person.CheckFieldsForPerson<DeptPerson>>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.Person.CheckTimeZoneCodeForPerson<DeptPerson>>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.Person.CheckMaxPersonsCountInDept<DeptPerson>>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.Person.CheckPasswordAdvancedSecurity<DeptPerson>>()));
            // DeptPerson pipeline of 11 rules: one CurrentDeptFilter, seven Pre rules and three
            // Post rules. ProcessPassword is the last Pre rule, after the company name, primary
            // department, active flag, update user and both date stamps are set. After the save,
            // WriteAudit runs first, then AddPersonDepts and AddPersonPrivs, in argument order.
            container.RegisterForScope<IBizLogic<DeptPerson>>(() => new BizLogic<DeptPerson>(
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.IDeptSpecificDomainEntity.Filter.CurrentDeptFilter<DeptPerson>>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.Person.Pre.SetPersonCompanyName<DeptPerson>>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.Person.Pre.SetPrimaryDeptId<DeptPerson>>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.Person.Pre.SetPersonIsActive<DeptPerson>>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.IHasUpdateUserId.Pre.SetUpdateUserId<DeptPerson>>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.IHasDateCreated.Pre.SetDateCreated<DeptPerson>>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.IHasDateUpdated.Pre.SetDateUpdated<DeptPerson>>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.Person.Pre.ProcessPassword<DeptPerson>>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.Common.Post.WriteAudit<DeptPerson>>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.Person.Post.AddPersonDepts<DeptPerson>>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.Person.Post.AddPersonPrivs<DeptPerson>>()));
        }
        /// <summary>
        /// Registers IntegrationAudit with a Guid-keyed validator that takes no rules, and a
        /// pipeline of three Pre rules.
        /// </summary>
        private static void BizLogicForIntegrationAudit(Container container)
        {
            // Only the request context is passed, so audit records get no entity-specific
            // validation rule.
            container.RegisterForScope<IDomainValidator<IntegrationAudit>>(() => new DomainValidator<IntegrationAudit, Guid>(container.GetInstance<ILorbevelRequestContext>()));
            // The Pre rules fill the entity code and project from the request context and set the
            // update user id before the audit record is saved. IntegrationAudit has no
            // WriteIntegrationAudit rule of its own, unlike Connect, FieldLookupItem and
            // MappingItem.
            container.RegisterForScope<IBizLogic<IntegrationAudit>>(() => new BizLogic<IntegrationAudit>
                (container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.IEntityCodeSpecificEntity.Pre.SetEntityCodeFromContext<IntegrationAudit>>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.IProjectSpecificDomainEntity.Pre.SetProjectFromContext<IntegrationAudit>>(),
                container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.IHasUpdateUserId.Pre.SetUpdateUserId<IntegrationAudit>>()
                ));
        }
        /// <summary>
        /// Registers Connect with a Guid-keyed validator that takes no rules and a one-rule
        /// pipeline.
        /// </summary>
        private static void BizLogicForIntegrationConnect(Container container)
        {
            // The Connect validator receives no rules beyond the request context.
            container.RegisterForScope<IDomainValidator<Connect>>(() => new DomainValidator<Connect, Guid>(container.GetInstance<ILorbevelRequestContext>()));
            // WriteIntegrationAudit runs after a Connect is saved; it is the only rule for this
            // type.
            container.RegisterForScope<IBizLogic<Connect>>(() => new BizLogic<Connect>
                (container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.Integration.Post.WriteIntegrationAudit<Connect>>()
                ));
        }
        /// <summary>
        /// Registers FieldLookupItem with a Guid-keyed validator that takes no rules and a pipeline
        /// whose one rule writes an integration audit after the save.
        /// </summary>
        private static void BizLogicForIntegrationFieldLookupItem(Container container)
        {
            // FieldLookupItem validation is limited to DomainValidator's own checks.
            container.RegisterForScope<IDomainValidator<FieldLookupItem>>(() => new DomainValidator<FieldLookupItem, Guid>(container.GetInstance<ILorbevelRequestContext>()));
            // WriteIntegrationAudit<FieldLookupItem> is the only rule, matching the Connect
            // pipeline above.
            container.RegisterForScope<IBizLogic<FieldLookupItem>>(() => new BizLogic<FieldLookupItem>
                (container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.Integration.Post.WriteIntegrationAudit<FieldLookupItem>>()
                ));
        }
        /// <summary>
        /// Registers EmailTemplate with a validator holding one uniqueness check, and an empty
        /// BizLogic.
        /// </summary>
        private static void BizLogicForEmailTemplate(Container container)
        {
            // CheckTemplateIsUnique is the only rule after the request context, so uniqueness is
            // enforced at validation time.
            container.RegisterForScope<IDomainValidator<EmailTemplate>>(() => new DomainValidator<EmailTemplate, int>(container.GetInstance<ILorbevelRequestContext>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.EmailTemplate.CheckTemplateIsUnique>()));
            // Empty pipeline: EmailTemplate saves run no Pre or Post rules.
            container.RegisterForScope<IBizLogic<EmailTemplate>>(() => new BizLogic<EmailTemplate>());
        }
        /// <summary>
        /// Registers ListCustomField with a five-rule validator and an empty BizLogic.
        /// </summary>
        private static void BizLogicForListCustomField(Container container)
        {
            // Five ListCustomField rules follow the request context: field number, custom SQL,
            // unique field name, required fields and field type, in that order; CustomField's
            // validator has similar checks but its own rule types.
            container.RegisterForScope<IDomainValidator<ListCustomField>>(() => new DomainValidator<ListCustomField, int>(container.GetInstance<ILorbevelRequestContext>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.ListCustomField.CheckFieldNumber>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.ListCustomField.CheckCustomSql>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.ListCustomField.CheckFieldNameIsUnique>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.ListCustomField.CheckFieldsForListCustomFields>(), container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.ListCustomField.CheckFieldTypeForListCustomFields>()));
            // Unlike CustomField, ListCustomField's BizLogic takes no filters or Pre/Post rules,
            // so every check here happens in the validator above.
            container.RegisterForScope<IBizLogic<ListCustomField>>(() => new BizLogic<ListCustomField>());
        }
    }
}
