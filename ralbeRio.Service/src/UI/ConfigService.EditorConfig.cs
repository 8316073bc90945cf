/*
 * Builds the editor configuration that tells the client which tabs, field rules, actions and
 * default values to show when a record is added or edited. The generic path works out the user's
 * permissions for the entity type, then builds tabs from the per-entity tab list through a table
 * of tab builder delegates. It gives every tab the same title field and adds actions for the whole
 * editor. It then fills in each known tab's own actions and attaches corrected default values. The
 * list path follows the same order, but it gates tabs on the behaviors enabled for the list type
 * and uses a fixed read-only title field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Manager;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Config;

namespace ralbeRio.Service.UI
{
    public partial class ConfigService : SecureRequestServiceBase
    {
        #region Private Methods

        /// <summary>
        /// Any id of zero or less is treated as a new record. Access to T is enforced up front by
        /// CheckAccess, and every later permission is only a yes/no flag that shapes the response.
        /// The finished response is built in stages: tabs first, then editor actions, then per-tab
        /// actions found by tab type, then default values.
        /// </summary>
        private EditorConfigResponse GetEditorConfigResponse<T>(int projId, int id,
            string specialTitle = null) where T : class, ZALNETIA.Common.Contracts.IEntity
        {
            // Runs before anything else, so a caller without plain access to T gets no
            // configuration at all.
            _securityProvider.CheckAccess<T>(AccessType.Access);
            var hasAddAccess = _securityProvider.HasAccess<T>(AccessType.Add);
            var hasUpdateAccess = _securityProvider.HasAccess<T>(AccessType.Update);
            var hasRemoveAccess = _securityProvider.HasAccess<T>(AccessType.Delete);
            var canAccessTestsTab = _securityProvider.HasAccess<Test>(AccessType.Access, AccessType.CanAccessTest);
            var hasTestEditAccess = _securityProvider.HasAccess<T>(AccessType.Update, AccessType.CanEditTest);
            var canAccessTestVersionsTab = _securityProvider.HasAccess<TestVersion>(AccessType.Delete);
            var hasAutomationRemoveAccess = _securityProvider.HasAccess<Automation>(AccessType.Delete);
            var hasAutomationAccess = _securityProvider.HasAccess<Automation>(AccessType.Access);
            var hasTestAddAccess = _securityProvider.HasAccess<Test>(AccessType.Add);
            var hasTestAccess = _securityProvider.HasAccess<Test>(AccessType.Access);
            var hasTestUpdateAccess = _securityProvider.HasAccess<Test>(AccessType.Update);
            var canAccessRunTestSet = _securityProvider.HasAccess<Test>(AccessType.Access, AccessType.AllowEditDuringRun);
            var canAccessRunTestRun = _securityProvider.HasAccess<TestSet>(AccessType.Access, AccessType.AllowEditDuringRun);
            var canAccessLinkedItemsTab = _securityProvider.HasAccess(EntityCode.LinkedItems, AccessType.Access);

            var entityCode = EntityExtension.GetEntityCode<T>();
            // Actions and Tabs start empty so that every later step can add to them or search them
            // without null checks. A non-null specialTitle replaces the friendly singular name of
            // the entity.
            var response = new EditorConfigResponse
            {
                Type = "basicedit",
                EntityCode = entityCode.ToString(),
                EntityName = specialTitle ?? entityCode.GetUserFriendlyEntityNameSingular(),
                Actions = new List<EditorConfigAction>(),
                Tabs = new List<EditorConfigTab>()
            };

            var isAddNew = id <= 0;
            // New records need add rights and existing ones need update rights. For example, id 0
            // with add access but no update access gives canEdit true, while id 7 with the same
            // rights gives false.
            var canEdit = isAddNew ? hasAddAccess : hasUpdateAccess;

            // When the entity has no entry in entitiesTabs, the response has no tabs, no title
            // field is looked up, and every later tab-action block finds nothing.
            if (entitiesTabs.TryGetValue(entityCode, out var tabTypes))
            {
                foreach (var tabType in tabTypes)
                {
                    // Tab types with no builder delegate are skipped silently. The order of tabs
                    // in the response follows the order in tabTypes.
                    if (methodsForGettingEditorConfigTab.TryGetValue(tabType, out var methodForGettingEditorConfigTab))
                    {
                        // Each case passes its builder the arguments that tab type expects: the
                        // entity code, the canEdit flag, canEdit plus tests-tab access, or
                        // nothing. The continue statements and the closing break have the same
                        // effect, moving on to the next tab type.
                        switch (tabType)
                        {
                            case EditorConfigTabTypes.automations:
                                // The automations tab is left out completely when the user cannot
                                // access automations, not just made read-only.
                                if (!hasAutomationAccess)
                                {
                                    continue;
                                }
                                response.Tabs.Add(methodForGettingEditorConfigTab(entityCode));
                                continue;
                            case EditorConfigTabTypes.edit:
                            case EditorConfigTabTypes.runhistory:
                                response.Tabs.Add(methodForGettingEditorConfigTab(entityCode));
                                continue;
                            case EditorConfigTabTypes.notes:
                            case EditorConfigTabTypes.files:
                            case EditorConfigTabTypes.steps:
                            case EditorConfigTabTypes.testparams:
                                response.Tabs.Add(methodForGettingEditorConfigTab(canEdit));
                                continue;
                            case EditorConfigTabTypes.tests:
                                response.Tabs.Add(methodForGettingEditorConfigTab(canEdit, canAccessTestsTab));
                                continue;
                            case EditorConfigTabTypes.linkeditems:
                                if (!canAccessLinkedItemsTab)
                                {
                                    continue;
                                }
                                response.Tabs.Add(methodForGettingEditorConfigTab());
                                continue;
                            // A record that does not exist yet has no email alerts, so this tab is
                            // left out in add mode.
                            case EditorConfigTabTypes.emailalerts:
                                if (isAddNew)
                                {
                                    continue;
                                }
                                response.Tabs.Add(methodForGettingEditorConfigTab());
                                continue;
                            default:
                                response.Tabs.Add(methodForGettingEditorConfigTab());
                                break;
                        }
                    }
                }
                // One title field object is created and shared by reference across all tabs, so a
                // change made through one tab's TitleField shows up in every tab.
                var titleField = GetTitleField(entityCode, canEdit, isAddNew);
                response.Tabs.ForEach(x => x.TitleField = titleField);
            }
            // With && binding tighter than ||, this reads as (Test and canAccessRunTestSet) or
            // (TestSet and canAccessRunTestRun). Inserting at index 0 keeps "run" first even if
            // other actions are later added before it in the list.
            if (entityCode == EntityCode.Test && canAccessRunTestSet ||
                entityCode == EntityCode.TestSet && canAccessRunTestRun)
            {
                response.Actions.Insert(0, new EditorConfigAction{Type = "run"});
            }

            // List managers, project folders and departments get no email or review actions. Every
            // other entity gets both, right after any run action.
            switch (entityCode)
            {
                case EntityCode.ListManager:
                case EntityCode.ProjectFolder:
                case EntityCode.Dept:  
                    break;
                default:
                    response.Actions.Add(new EditorConfigAction {Type = "email"});
                    response.Actions.Add(new EditorConfigAction {Type = "review"});
                    break;
            }

            if (hasRemoveAccess)
            {
                response.Actions.Add(new EditorConfigAction {Type = "delete"});
            }

            // Cancel is always present. Update depends only on update rights, while save follows
            // canEdit, so a new record with add rights shows save but no update.
            response.Actions.Add(new EditorConfigAction {Type = "cancel"});
            if (hasUpdateAccess)
            {
                response.Actions.Add(new EditorConfigAction {Type = "update"});
            }

            if (canEdit)
            {
                response.Actions.Add(new EditorConfigAction {Type = "save"});
            }

            // The paging confirmation action depends on a stored preference for the current user
            // and department, not on permissions.
            if (_preferenceManager.GetPagingConfirmation(_requestContext.UserId, _requestContext.DeptId))
            {
                response.Actions.Add(new EditorConfigAction {Type = "pagingconfirmation"});
            }

            // Tabs are found by matching their Type string to the enum name. Find returns the
            // first match or null, so this block runs only when the notes tab was added above.
            var notesTab = response.Tabs.Find(x => x.Type == EditorConfigTabTypes.notes.ToString());
            if (notesTab != null)
            {
                notesTab.Actions = new List<EditorConfigTabAction>();
                // Update rights alone are enough to manage notes even in add mode, where canEdit
                // comes from add rights. Without either, the tab gets an empty action list and is
                // read-only.
                if (canEdit || hasUpdateAccess)
                {
                    notesTab.Actions.Add(new EditorConfigTabAction {Type = "update"});
                    notesTab.Actions.Add(new EditorConfigTabAction {Type = "add"});
                    notesTab.Actions.Add(new EditorConfigTabAction {Type = "delete"});
                }
            }

            var filesTab = response.Tabs.Find(x => x.Type == EditorConfigTabTypes.files.ToString());
            // Download is always allowed once the files tab exists. Changing files needs the same
            // edit or update rights as notes.
            if (filesTab != null)
            {
                filesTab.Actions = new List<EditorConfigTabAction>();
                filesTab.Actions.Add(new EditorConfigTabAction {Type = "download"});
                if (canEdit || hasUpdateAccess)
                {
                    filesTab.Actions.Add(new EditorConfigTabAction {Type = "update"});
                    filesTab.Actions.Add(new EditorConfigTabAction {Type = "add"});
                    filesTab.Actions.Add(new EditorConfigTabAction {Type = "delete"});
                }
            }

            var testsTab = response.Tabs.Find(x => x.Type == EditorConfigTabTypes.tests.ToString());
            // Print and edit depend on rights over Test itself, not over the edited entity. The
            // delete, add and readfolder actions also need edit or update rights on the edited
            // entity.
            if (testsTab != null)
            {
                testsTab.Actions = new List<EditorConfigTabAction>();
                if (hasTestAccess)
                {
                    testsTab.Actions.Add(new EditorConfigTabAction {Type = "print"});
                }
                if (hasTestUpdateAccess)
                {
                    testsTab.Actions.Add(new EditorConfigTabAction {Type = "edit"});
                }
                if (canEdit || hasUpdateAccess)
                {
                    testsTab.Actions.Add(new EditorConfigTabAction {Type = "delete"});
                    if (hasTestAddAccess)
                    {
                        testsTab.Actions.Add(new EditorConfigTabAction {Type = "addtest"});
                    }
                    if (hasTestAccess)
                    {
                        testsTab.Actions.Add(new EditorConfigTabAction {Type = "add"});
                    }
                    if (hasTestAccess && canAccessTestsTab)
                    {
                        testsTab.Actions.Add(new EditorConfigTabAction {Type = "readfolder"});
                    }
                }
            }

            var stepsTab = response.Tabs.Find(x => x.Type == EditorConfigTabTypes.steps.ToString());
            // Unlike notes and files, the steps tab keeps whatever actions its builder gave it
            // when the user can neither edit nor update, because this block does not run.
            if (stepsTab != null && (canEdit || hasUpdateAccess))
            {
                stepsTab.Actions = new List<EditorConfigTabAction>
                {
                    new EditorConfigTabAction { Type = "edit" },
                    new EditorConfigTabAction { Type = "add" },
                    new EditorConfigTabAction { Type = "delete" }
                };
                if (canAccessTestsTab)
                {
                    stepsTab.Actions.Add(new EditorConfigTabAction {Type = "readfolder"});
                }
                // The calltotest action is controlled by a department preference. A true value
                // from GetHideCallToTest removes it for everyone in that department.
                if (!_preferenceManager.GetHideCallToTest(_requestContext.DeptId))
                {
                    stepsTab.Actions.Add(new EditorConfigTabAction {Type = "calltotest"});
                }
            }

            var automationsTab =
                response.Tabs.Find(x => x.Type == EditorConfigTabTypes.automations.ToString());
            if (automationsTab != null)
            {
                automationsTab.Actions = new List<EditorConfigTabAction>();
                // Download is always added. Delete needs both edit or update rights and automation
                // delete rights. Action order is add, edit, download, delete.
                if (canEdit || hasUpdateAccess)
                {
                    automationsTab.Actions.Add(new EditorConfigTabAction {Type = "add"});
                    automationsTab.Actions.Add(new EditorConfigTabAction {Type = "edit"});
                }
                automationsTab.Actions.Add(new EditorConfigTabAction {Type = "download"});
                if ((canEdit || hasUpdateAccess) && hasAutomationRemoveAccess)
                {
                    automationsTab.Actions.Add(new EditorConfigTabAction {Type = "delete"});
                }
            }

            var tokenValuesTab =
                response.Tabs.Find(x => x.Type == EditorConfigTabTypes.tokenvalues.ToString());
            if (tokenValuesTab != null)
            {
                tokenValuesTab.Actions = new List<EditorConfigTabAction>();
                // Here, deleting token values depends on delete rights for T, not on edit rights.
                tokenValuesTab.Actions.Add(new EditorConfigTabAction {Type = "download"});
                if (canEdit || hasUpdateAccess)
                {
                    tokenValuesTab.Actions.Add(new EditorConfigTabAction {Type = "edit"});
                }

                if (hasRemoveAccess)
                {
                    tokenValuesTab.Actions.Add(new EditorConfigTabAction {Type = "delete"});
                }
            }

            var runHistoryTab = response.Tabs.Find(x => x.Type == EditorConfigTabTypes.runhistory.ToString());
            if (runHistoryTab != null)
            {
                runHistoryTab.Actions = new List<EditorConfigTabAction>();
                // When the edited entity is a test run, the run history offers only print. For
                // other entities, view, continue and restart are always added, and deleterun is
                // added only with delete rights on TestRun.
                if (entityCode != EntityCode.TestRun)
                {
                    var canAccessRunTestRunTab = _securityProvider.HasAccess<ZALNETIA.Common.Domain.TestRun>(AccessType.Delete);
                    runHistoryTab.Actions.Add(new EditorConfigTabAction {Type = "viewrun"});
                    runHistoryTab.Actions.Add(new EditorConfigTabAction {Type = "continuerun"});
                    runHistoryTab.Actions.Add(new EditorConfigTabAction {Type = "restartrun"});
                    if (canAccessRunTestRunTab)
                    {
                        runHistoryTab.Actions.Add(new EditorConfigTabAction {Type = "deleterun"});
                    }
                }

                runHistoryTab.Actions.Add(new EditorConfigTabAction {Type = "print"});
            }

            var versionsTab =
               response.Tabs.Find(x => x.Type == EditorConfigTabTypes.versions.ToString());
            if (versionsTab != null)
            {
                // Without access to Person data, the versions tab is removed from the response
                // after being built. Its shared title field assignment above then has no effect.
                if (_securityProvider.HasAccess(EntityCode.Person, AccessType.Access))
                {
                    versionsTab.Actions = new List<EditorConfigTabAction>();
                    if (hasTestEditAccess)
                    {
                        versionsTab.Actions.Add(new EditorConfigTabAction { Type = "rollbacktothisversion" });
                    }
                    if (hasUpdateAccess)
                    {
                        versionsTab.Actions.Add(new EditorConfigTabAction { Type = "currentversion" });
                    }
                    versionsTab.Actions.Add(new EditorConfigTabAction { Type = "print" });
                    if (canAccessTestVersionsTab)
                    {
                        versionsTab.Actions.Add(new EditorConfigTabAction { Type = "delete" });
                    }
                }
                else
                {
                    response.Tabs.Remove(versionsTab);
                }
            }

            var testParamsTab =
                response.Tabs.Find(x => x.Type == EditorConfigTabTypes.testparams.ToString());
            // Test parameter actions are replaced only for users who can edit or update. Otherwise
            // the builder's actions are left as they are.
            if (testParamsTab != null && (canEdit || hasUpdateAccess))
            {
                testParamsTab.Actions = new List<EditorConfigTabAction>();
                testParamsTab.Actions.Add(new EditorConfigTabAction {Type = "add"});
                testParamsTab.Actions.Add(new EditorConfigTabAction {Type = "delete"});
                testParamsTab.Actions.Add(new EditorConfigTabAction { Type = "edit" });
            }

            // Default values come only from the project's fields for this entity that are not
            // column-locked. The custom-field corrector runs afterwards and changes the same
            // collection in place before it is returned.
            response.DefaultValues = GetDefaultValues<T>(projId,
                _metadataManager.GetProjectFields(entityCode, projId).Where(f => !f.IsColLocked).ToList());
            _dtoCustomFieldsCorrector.CorrectCustomFieldsDefaultValues<T>(response.DefaultValues);
            return response;
        }

        /// <summary>
        /// Lists are configured in a separate method. Their permissions come from the list type
        /// code in the request context, while captions, enabled behaviors and field metadata come
        /// from the list manager loaded by listManagerId.
        /// </summary>
        private EditorConfigResponse GetEditorConfigResponseForLists(int projId, int listManagerId, int id)
        {
            _securityProvider.CheckAccess<List>(AccessType.Access);
            var hasAddAccess = _securityProvider.HasAccessForLists(_requestContext.ListTypeCode, AccessType.Add);
            var hasUpdateAccess = _securityProvider.HasAccessForLists(_requestContext.ListTypeCode, AccessType.Update);
            var hasRemoveAccess = _securityProvider.HasAccessForLists(_requestContext.ListTypeCode, AccessType.Delete);

            var entityCode = EntityCode.List;
            var listManager = _listManagerEntityManager.Get(listManagerId);
            var editCaption = _listManagerEntityManager.GetListCaptionQuickEdit(listManager.ListTypeCode);
            var enabledListBehaviors = _listManagerEntityManager.GetEnabledBehaviors(listManager.ListTypeCode);
            var metadata = _metadataManager.GetProjectFieldsForList(projId, listManager.Id).ToList();

            var response = new EditorConfigResponse
            {
                Type = "basicedit",
                EntityCode = entityCode.ToString(),
                EntityName = entityCode.GetUserFriendlyEntityNameSingular(),
                ListTypeCode = listManager.ListTypeCode,
                AddCaption = string.Empty,
                EditCaption = editCaption,
                Actions = new List<EditorConfigAction>(),
                Tabs = new List<EditorConfigTab>()
            };

            // Only an id of exactly 0 counts as a new record here. For example, id -1 gives
            // isAddNew false, so canEdit comes from update rights.
            var isAddNew = id == 0;
            var canEdit = isAddNew ? hasAddAccess : hasUpdateAccess;

            // The tab list is the one registered for EntityCode.List. Optional tabs are kept only
            // when the matching behavior is enabled for the list type.
            if (entitiesTabs.TryGetValue(entityCode, out var tabTypes))
            {
                foreach (var tabType in tabTypes)
                {
                    if (methodsForGettingEditorConfigTab.TryGetValue(tabType, out var methodForGettingEditorConfigTab))
                    {
                        switch (tabType)
                        {
                            case EditorConfigTabTypes.edit:
                                var tab = methodForGettingEditorConfigTab(entityCode);
                                // The status field is found by caption, ignoring case under the
                                // current culture, so "Status" and "STATUS" both match. Its field
                                // name, not its caption, is added to the edit tab's workflow
                                // fields.
                                var status = metadata.FirstOrDefault(x=>string.Equals(x.Caption, "status", StringComparison.CurrentCultureIgnoreCase));
                                if (status != null)
                                {
                                    tab.WorkflowFields.Add(status.Name);
                                }
                                response.Tabs.Add(tab);
                                continue;
                            case EditorConfigTabTypes.notes:
                                if (!enabledListBehaviors.Any(x => x == EntityBehavior.Notes))
                                {
                                    continue;
                                }

                                response.Tabs.Add(methodForGettingEditorConfigTab(canEdit));
                                continue;
                            case EditorConfigTabTypes.files:
                                if (!enabledListBehaviors.Any(x => x == EntityBehavior.Attachments))
                                {
                                    continue;
                                }

                                response.Tabs.Add(methodForGettingEditorConfigTab(canEdit));
                                continue;
                            case EditorConfigTabTypes.history:
                                if (!enabledListBehaviors.Any(x => x == EntityBehavior.FieldChangeTracking))
                                {
                                    continue;
                                }
                                response.Tabs.Add(methodForGettingEditorConfigTab());
                                continue;
                            case EditorConfigTabTypes.fastedithistory:
                                if (!enabledListBehaviors.Any(x => x == EntityBehavior.DoLogQuickEdit))
                                {
                                    continue;
                                }
                                response.Tabs.Add(methodForGettingEditorConfigTab());
                                continue;
                            case EditorConfigTabTypes.linkeditems:
                                if (!enabledListBehaviors.Any(x => x == EntityBehavior.LinkItems))
                                {
                                    continue;
                                }
                                response.Tabs.Add(methodForGettingEditorConfigTab());
                                continue;
                            default:
                                response.Tabs.Add(methodForGettingEditorConfigTab());
                                break;
                        }
                    }
                }
                // Lists get a fixed title field that is never editable and has no validation
                // rules, whatever canEdit is. No metadata lookup is done, unlike GetTitleField.
                var titleField = new EditorConfigTabField
                {
                    Name = "Title",
                    Caption = "Title",
                    Type = FieldTypes.Text,
                    Editable = false,
                    ValidationRules = new List<EditorConfigTabFieldValidationRule>()
                };
                response.Tabs.ForEach(x => x.TitleField = titleField);
            }

            // Every list editor gets email and review. There is no run action and no entity-based
            // exclusion as in the generic method.
            response.Actions.Add(new EditorConfigAction { Type = "email" });
            response.Actions.Add(new EditorConfigAction { Type = "review"});

            if (hasRemoveAccess)
            {
                response.Actions.Add(new EditorConfigAction {Type = "delete"});
            }

            response.Actions.Add(new EditorConfigAction {Type = "cancel"});
            if (hasUpdateAccess)
            {
                response.Actions.Add(new EditorConfigAction {Type = "update"});
            }

            if (canEdit)
            {
                response.Actions.Add(new EditorConfigAction {Type = "save"});
            }

            if (_preferenceManager.GetPagingConfirmation(_requestContext.UserId, _requestContext.DeptId))
            {
                response.Actions.Add(new EditorConfigAction {Type = "pagingconfirmation"});
            }
            
            var notesTab = response.Tabs.Find(x => x.Type == EditorConfigTabTypes.notes.ToString());
            if (notesTab != null)
            {
                notesTab.Actions = new List<EditorConfigTabAction>();
                // The notes and files action rules copy the generic method exactly: files can
                // always be downloaded, and changes need edit or update rights.
                if (canEdit || hasUpdateAccess)
                {
                    notesTab.Actions.Add(new EditorConfigTabAction {Type = "update"});
                    notesTab.Actions.Add(new EditorConfigTabAction {Type = "add"});
                    notesTab.Actions.Add(new EditorConfigTabAction {Type = "delete"});
                }
            }

            var filesTab = response.Tabs.Find(x => x.Type == EditorConfigTabTypes.files.ToString());
            if (filesTab != null)
            {
                filesTab.Actions = new List<EditorConfigTabAction>();
                filesTab.Actions.Add(new EditorConfigTabAction { Type = "download" });
                if (canEdit || hasUpdateAccess)
                {
                    filesTab.Actions.Add(new EditorConfigTabAction { Type = "update"});
                    filesTab.Actions.Add(new EditorConfigTabAction { Type = "add"});
                    filesTab.Actions.Add(new EditorConfigTabAction { Type = "delete" });
                }
            }

            // Defaults come from the list's own project fields, minus locked columns. The
            // custom-field corrector runs first and the list-field corrector second, both working
            // on the same collection.
            response.DefaultValues = GetDefaultValues<List>(projId, _metadataManager.GetProjectFieldsForList(projId, listManagerId).Where(f => !f.IsColLocked).ToList());
            _dtoCustomFieldsCorrector.CorrectCustomFieldsDefaultValues<List>(response.DefaultValues);
            _dtoListFieldsCorrector.CorrectListFieldsDefaultValues(response.DefaultValues);
            return response;
        }
        
        /// <summary>
        /// Looks up the title field's metadata: first for the current project, then in the
        /// project-0 defaults. It maps the metadata to a tab field and adds validation and
        /// editability. When no metadata is found in either place, it returns a blank field with no
        /// name, rules or editability set.
        /// </summary>
        private EditorConfigTabField GetTitleField(EntityCode entityCode, bool canEdit, bool isAddNew)
        {
            var editorTabField = new EditorConfigTabField();
            var titleFieldName = "Title";
            // Some entities store their title under another field name. For example, a test run
            // looks up "ConfigurationName" rather than "Title".
            switch (entityCode)
            {
                case EntityCode.TestRun:
                    titleFieldName = "ConfigurationName";
                    break;
                case EntityCode.TestHosts:
                    titleFieldName = "HostName";
                    break;
                case EntityCode.ListManager:
                    titleFieldName = "ListName";
                    break;
            }
            // The project id comes from the request context, not from the projId passed to the
            // caller, so the two can differ if the request targets another project.
            var projId = _requestContext.ProjId;
            var entityCodeString = entityCode.ToString();
            var metadata = _metadataManager
                .GetCollection(x => x.EntityCode == entityCodeString && x.ProjectId == projId && x.Name == titleFieldName).FirstOrDefault();
            // The project-specific field is searched first, so a project can override the default
            // title metadata stored under project 0.
            if (metadata == null)
            {
                //If not found the project specific title, we load the default
                metadata = _metadataManager
                    .GetCollection(x => x.EntityCode == entityCodeString && x.ProjectId == 0 && x.Name == titleFieldName).FirstOrDefault();
                if (metadata == null)
                {
                    return editorTabField;
                }
            }

            // The validation rules are replaced with a new list after mapping, so any rules the
            // mapper produced are dropped and only the ones below apply.
            editorTabField = _mapper.Map<Metadata, EditorConfigTabField>(metadata);
            editorTabField.ValidationRules = new List<EditorConfigTabFieldValidationRule>();
            if (metadata.IsRequired)
            {
                editorTabField.ValidationRules.Add(new EditorConfigTabFieldValidationRule
                {
                    Name = "Required"
                });
            }

            // MaxLength is always added and taken from the column width. For example, ColWidth 255
            // gives the rule value "255".
            editorTabField.ValidationRules.Add(new EditorConfigTabFieldValidationRule
            {
                Name = "MaxLength",
                Value = metadata.ColWidth.ToString()
            });
            // Host titles are never editable. For example, a TestHosts record with canEdit true
            // still gives Editable false.
            editorTabField.Editable = canEdit && entityCode != EntityCode.TestHosts;

            // A list manager's name can be set only while creating it. Once the record exists, the
            // title is locked even for users with update rights.
            if (entityCode == EntityCode.ListManager && !isAddNew)
            {
                editorTabField.Editable = false;
            }

            // The title is renamed after mapping, so the client always sees "Title" for test runs
            // and hosts, while required, length and editability still come from the
            // ConfigurationName or HostName metadata.
            if (entityCode == EntityCode.TestRun || entityCode == EntityCode.TestHosts)
            {
                editorTabField.Name = "Title";
            }
            return editorTabField;
        }
        #endregion
    }
}
