/*
 * Registers per-entity domain validators and business-logic pipelines for Workflow, WorkHour and
 * ColumnWorkflow in a SimpleInjector container, and defines the options type used by the container
 * setup in the Initialize class. Each BizLogic method pairs an IDomainValidator built around the
 * request context with an IBizLogic. The IBizLogic holds an ordered array of IBizRule instances
 * resolved from the same container. Those rules and the ILorbevelRequestContext are fetched inside
 * the registration lambdas, not when the methods run, so the context only has to be registered by
 * the time a validator or pipeline is first resolved.
 */
using ZALNETIA.Caching;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core;
using ZALNETIA.Core.Contracts;
using ZALNETIA.Core.Contracts.Manager.BizLogic;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Manager.BizLogic;
using ZALNETIA.Core.Manager.BizLogic.Rules.Common.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.CustomField.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.CustomField.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.Defect.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.Defect.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.FileAttachment.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.FileAttachment.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.Folder.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IEmbeddedDomainEntity.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IEmbeddedDomainEntity.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasAssignee.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasAssignee.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasCreator.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasCreator.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasDateCreated.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasDateOpened.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasDateUpdated.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasFKId;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasFKId.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasOwner.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasOwner.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasPlanning.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasPlanning.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasStatusCode.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasTitle.PrePost;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasUpdateUserId.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IIdentifiableEntity.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.IIdentifiableEntity.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IProjectSpecificDomainEntity.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IProjectSpecificDomainEntity.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.LinkedItem.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.Note.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.Note.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.Requirement.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.Requirement.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.Test.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestStep.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestStep.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.Workflow.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.Workflow.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.Workflow.Pre;
using ZALNETIA.Core.Manager.Validation;
using ZALNETIA.Core.Manager.Validation.Rules.CustomField;
using ZALNETIA.Core.Manager.Validation.Rules.Defect;
using ZALNETIA.Core.Manager.Validation.Rules.FileAttachment;
using ZALNETIA.Core.Manager.Validation.Rules.Folder;
using ZALNETIA.Core.Manager.Validation.Rules.ICustomSpecificDomainEntity;
using ZALNETIA.Core.Manager.Validation.Rules.IEmbeddedDomainEntity;
using ZALNETIA.Core.Manager.Validation.Rules.IEntity;
using ZALNETIA.Core.Manager.Validation.Rules.IEntityCodeSpecificEntity;
using ZALNETIA.Core.Manager.Validation.Rules.IHasAssignee;
using ZALNETIA.Core.Manager.Validation.Rules.IHasFolder;
using ZALNETIA.Core.Manager.Validation.Rules.IHasPlanning;
using ZALNETIA.Core.Manager.Validation.Rules.IHasStatusCode;
using ZALNETIA.Core.Manager.Validation.Rules.Note;
using ZALNETIA.Core.Manager.Validation.Rules.Requirement;
using ZALNETIA.Core.Manager.Validation.Rules.Test;
using ZALNETIA.Core.Manager.Validation.Rules.TestStep;
using ServiceStack;
using ServiceStack.Serialization;
using SimpleInjector;
using SimpleInjector.Lifestyles;
using System.Xml.Serialization;

namespace Bootstrapper.Common {
    public static partial class Initialize {
        #region IOC Setup

        /// <summary>
        /// Settings bag with no defaults of its own: unless the caller sets them, ConfigType holds
        /// its enum default, ConfigUsesSettingsProvider is false and both Lifestyle properties are
        /// null.
        /// </summary>
        public class InitOptions {
            public ConfigType ConfigType { get; set; }
            public bool ConfigUsesSettingsProvider { get; set; }
            /// <summary>
            /// These are SimpleInjector lifetimes carried for use by the registration code; this
            /// class does not apply them itself.
            /// </summary>
            public Lifestyle GlobalSettingsProviderLifestyle { get; set; }
            public Lifestyle LorbevelContextLifestyle { get; set; }
        }

        #endregion IOC Setup

        #region BizLogic Setup

        /// <summary>
        /// Workflow's rules are listed in three blank-line-separated groups: the current-project
        /// and entity-code filters, then the setters for project, entity code, created and updated
        /// dates and update user, then the two removal rules.
        /// </summary>
        private static void BizLogicForWorkflow(Container container) {
            // The validator is constructed with whatever ILorbevelRequestContext the container
            // returns when this lambda runs; int is the second type argument for all three
            // validators in this file.
            container.RegisterForScope<IDomainValidator<Workflow>>(() =>
                new DomainValidator<Workflow, int>(
                    container.GetInstance<ILorbevelRequestContext>())
            );
            // The array is handed to BizLogic in exactly this order, so a new rule should be
            // placed in the group it belongs to rather than appended at the end.
            container.RegisterForScope<IBizLogic<Workflow>>(() =>
                new BizLogic<Workflow>(new IBizRule[] {
                    container.GetInstance<CurrentProjectFilter<Workflow>>(),
                    container.GetInstance<WorkflowEntityCodeFilter>(),

                    container.GetInstance<SetProjectFromContext<Workflow>>(),
                    container.GetInstance<SetWorkflowEntityCode>(),
                    container.GetInstance<SetDateCreated<Workflow>>(),
                    container.GetInstance<SetDateUpdated<Workflow>>(),
                    container.GetInstance<SetUpdateUserId<Workflow>>(),

                    container.GetInstance<RemoveRelatedWorkflows>(),
                    container.GetInstance<RemoveStatusFromValidations>(),
                })
            );
        }

        /// <summary>
        /// WorkHour reuses the generic project filter and project setter but has no entity-code or
        /// date-created rules; only the updated date and update user are stamped besides the
        /// project.
        /// </summary>
        private static void BizLogicForWorkHour(Container container) {
            container.RegisterForScope<IDomainValidator<WorkHour>>(() =>
                new DomainValidator<WorkHour, int>(
                    container.GetInstance<ILorbevelRequestContext>())
            );
            // Rule instances come from the container on each call of this lambda, so any rule type
            // with a scoped lifetime is shared with other consumers in the same scope.
            container.RegisterForScope<IBizLogic<WorkHour>>(() =>
               new BizLogic<WorkHour>(new IBizRule[] {
                    container.GetInstance<CurrentProjectFilter<WorkHour>>(),

                    container.GetInstance<SetProjectFromContext<WorkHour>>(),
                    container.GetInstance<SetDateUpdated<WorkHour>>(),
                    container.GetInstance<SetUpdateUserId<WorkHour>>(),
                })
            );
        }

        /// <summary>
        /// ColumnWorkflow has no CurrentProjectFilter or SetProjectFromContext entry, unlike the
        /// other two entities, so this pipeline neither filters by nor assigns the current project.
        /// </summary>
        private static void BizLogicForColumnWorkflow(Container container) {
            container.RegisterForScope<IDomainValidator<ColumnWorkflow>>(() =>
                new DomainValidator<ColumnWorkflow, int>(
                    container.GetInstance<ILorbevelRequestContext>())
            );
            // A fresh rule array and BizLogic are built on every invocation of this lambda; adding
            // rules here does not affect the Workflow pipeline even though the entity names
            // overlap.
            container.RegisterForScope<IBizLogic<ColumnWorkflow>>(() =>
                new BizLogic<ColumnWorkflow>(new IBizRule[] {
                    container.GetInstance<SetDateUpdated<ColumnWorkflow>>(),
                    container.GetInstance<SetUpdateUserId<ColumnWorkflow>>(),
                })
            );
        }

        #endregion BizLogic Setup
    }
}
