/*
 * Builds the configuration objects for the grid tabs of an item editor. Each private method
 * returns one EditorConfigTab with its type key, entity code, display name, optional counter
 * column and an ordered list of columns giving captions, widths, field types and edit flags.
 * Several tabs read department or user and project preferences through _preferenceManager, such as
 * rich-text memo columns, saved column widths and saved filters. The tests tab loads metadata
 * fields, maps them to columns and resolves saved folder and filter selections while briefly
 * switching the shared request context's entity code. It then prepends fixed columns and renames
 * or adjusts some test columns, and the canUpdate or canEdit arguments decide which columns are
 * editable.
 */
using System.Collections.Generic;
using System.Linq;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI.Config;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.ServiceInterface.ServiceModel;

namespace ralbeRio.Service.UI
{
    public partial class ConfigService : SecureRequestServiceBase
    {
        #region Private Methods

        /// <summary>
        /// Builds the files tab. Only the Title and Comments columns take canUpdate as their
        /// Editable flag, and the Comments column type follows the department's rich-text setting.
        /// </summary>
        private EditorConfigTab GetFilesTab(bool canUpdate)
        {
            // This department-level preference comes from GetRichTextEditorEnabledForOther, which
            // is a different call from the one the steps tab uses for TESTSTEPVERSION.
            var isRichEditorEnabled = _preferenceManager.GetRichTextEditorEnabledForOther(_requestContext.DeptId);

            var tab = new EditorConfigTab
            {
                Type = "files",
                EntityCode = EntityCode.File.ToString(),
                Name = EntityCodeUtilities.GetUserFriendlyEntityNamePlural(EntityCode.File),
                CounterColumn = "NbrFiles",
                Fields = new List<EditorConfigTabField>
                {
                    new EditorConfigTabField {Type = FieldTypes.TINYTEXT, Name = "Name", Caption = "File Name", Width = 180},
                    new EditorConfigTabField {Type = FieldTypes.TINYLINK, Name = "Title", Caption = "Title", Width = 650, Editable = canUpdate},
                    new EditorConfigTabField {Type = FieldTypes.DATETime, Name = "DateCreated", Caption = "Date Uploaded", Width = 180},
                    new EditorConfigTabField {Type = FieldTypes.TINYTEXT, Name = "UpdateUser", Caption = "Uploaded By", Width = 180},
                    new EditorConfigTabField {Type = isRichEditorEnabled ? FieldTypes.HTMLMEMO : FieldTypes.MEMO, Name = "Comments", Caption = "Comments", Width = 585, Editable = canUpdate}
                }
            };

            // Test Step Files should start with a Steps column
            if (_requestContext.EntityCode == EntityCode.TestStep)
            {
                // Inserting at index 0 makes Step the first column and shifts the others right, so
                // Name moves from position 0 to 1 and the tab ends up with six columns.
                tab.Fields.Insert(0, new EditorConfigTabField {Type = FieldTypes.TINYTEXT, Name = "Step", Caption = "Steps", Width = 200});
            }
            
            return tab;
        }


        /// <summary>
        /// Builds the fast-edit history tab from fixed columns. Unlike the files tab, it uses the
        /// singular friendly entity name, and it sets no counter column and no Editable flags.
        /// </summary>
        private EditorConfigTab GetFastEditHistoryTab()
        {
            var tab = new EditorConfigTab
            {
                Type = "fastedithistory",
                EntityCode = EntityCode.FASTEDITHISTORY.ToString(),
                Name = EntityCodeUtilities.GetUserFriendlyEntityNameSingular(EntityCode.FASTEDITHISTORY),
                Fields = new List<EditorConfigTabField>
                {
                    new EditorConfigTabField { Type = FieldTypes.DATETime, Name = "DateCreated", Caption = "Changed on", Width = 180 },
                    new EditorConfigTabField { Type = FieldTypes.TINYTEXT, Name = "Description", Caption = "Description", Width = 352 },
                    new EditorConfigTabField { Type = FieldTypes.TINYTEXT, Name = "SourceId", Caption = "Source Id", Width = 95 },
                    new EditorConfigTabField { Type = FieldTypes.TINYTEXT, Name = "SourceProject", Caption = "Source Project", Width = 206 },
                    new EditorConfigTabField { Type = FieldTypes.TINYTEXT, Name = "SourceFolder", Caption = "Source Folder", Width = 250 },
                    new EditorConfigTabField { Type = FieldTypes.TINYTEXT, Name = "DestinationId", Caption = "Destination Id", Width = 95 },
                    new EditorConfigTabField { Type = FieldTypes.TINYTEXT, Name = "DestinationProject", Caption = "Destination Project", Width = 205 },
                    new EditorConfigTabField { Type = FieldTypes.TINYTEXT, Name = "DestinationFolder", Caption = "Destination Folder", Width = 250 },
                    new EditorConfigTabField { Type = FieldTypes.TINYTEXT, Name = "UserName", Caption = "User", Width = 230 }
                }
            };

            return tab;
        }

        /// <summary>
        /// Builds the test steps tab. Most column widths come from the user's saved per-project
        /// widths, with a hard-coded fallback for each column.
        /// </summary>
        private EditorConfigTab GetStepsTab(bool canUpdate)
        {
            // Preferences
            var isRichEditorEnabled = _preferenceManager.GetRichTextEditorEnabled(EntityCode.TESTSTEPVERSION, _requestContext.DeptId);

            // These saved step filters are per user and project and are keyed by the TestStep
            // entity code. The helper on the next lines turns them into the dictionary stored in
            // SavedFilters.
            var stepsFilters = _preferenceManager.GetTestStepsFilters(EntityCode.TestStep, _requestContext.UserId, _requestContext.ProjId);
            // Each column finds its saved width by a case-insensitive, current-culture match on
            // FieldName, and the first match wins. With no saved "Seq" entry, the ?? fallback
            // gives that column width 70. StepCriteria never consults this list and always uses
            // 440.
            var stepFieldsWidth = _preferenceManager.GetTestStepsFieldsWidth(_requestContext.UserId, _requestContext.ProjId);
            var savedFilters = _serviceHelpers.ConvertTestStepsFiltersToDictionary(stepsFilters);

            // When this department setting is off, the Criteria column is still sent but is marked
            // Hidden.
            var isEnabledTestStepCriteria = _preferenceManager.GetTestStepsCriteriaFieldEnabled(_requestContext.DeptId);

            // The Step column carries a Required validation rule, so an edited step cannot be left
            // blank on the client. Step, StepCriteria and ExpectedResult all switch between
            // HTMLMEMO and MEMO on the same preference.
            var tab = new EditorConfigTab
            {
                SavedFilters = savedFilters,
                CounterColumn = "NbrSteps",
                EntityCode = EntityCode.TESTSTEPVERSION.ToString(),
                Fields = new List<EditorConfigTabField>
                {
                    new EditorConfigTabField {Caption = "#", Name = "Seq", Type = FieldTypes.TINYTEXT, Width = stepFieldsWidth.FirstOrDefault(x => string.Equals(x.FieldName, "Seq", System.StringComparison.CurrentCultureIgnoreCase))?.Width ?? 70 },
                    new EditorConfigTabField {Caption = "Critical", Name = "IsStoppedOnFail", Type = FieldTypes.BOOL, Width = stepFieldsWidth.FirstOrDefault(x => string.Equals(x.FieldName, "IsStoppedOnFail", System.StringComparison.CurrentCultureIgnoreCase))?.Width ?? 60, Editable = canUpdate},
                    new EditorConfigTabField {Caption = "Steps", Name = "Step", Type = isRichEditorEnabled ? FieldTypes.HTMLMEMO : FieldTypes.MEMO, Width = stepFieldsWidth.FirstOrDefault(x => string.Equals(x.FieldName, "Step", System.StringComparison.CurrentCultureIgnoreCase))?.Width ?? 400,
                                                                                                        Editable = canUpdate, ValidationRules = new List<EditorConfigTabFieldValidationRule> { new EditorConfigTabFieldValidationRule { Name = "Required"} } },
                    new EditorConfigTabField {Caption = "Criteria", Name = "StepCriteria", Type = isRichEditorEnabled ? FieldTypes.HTMLMEMO : FieldTypes.MEMO, Width = 440, Editable = canUpdate, Hidden = !isEnabledTestStepCriteria },
                    new EditorConfigTabField {Caption = "Files", Name = "NbrFiles", Type = FieldTypes.LINK, Width = stepFieldsWidth.FirstOrDefault(x => string.Equals(x.FieldName, "NbrFiles", System.StringComparison.CurrentCultureIgnoreCase))?.Width ?? 60 },
                    new EditorConfigTabField {Caption = "Expected Results", Name = "ExpectedResult", Type = isRichEditorEnabled ? FieldTypes.HTMLMEMO : FieldTypes.MEMO, Width = stepFieldsWidth.FirstOrDefault(x => string.Equals(x.FieldName, "ExpectedResult", System.StringComparison.CurrentCultureIgnoreCase))?.Width ?? 400, Editable = canUpdate }
                },
                Name = "Steps",
                Type = "steps"
            };

            return tab;
        }

        /// <summary>
        /// Builds the automations tab. Its columns are fixed and none sets Editable. The workflow
        /// field list depends on the entity code passed in.
        /// </summary>
        private EditorConfigTab GetAutomationsTab(EntityCode entityCode)
        {
            // For example, a TestStep code yields StatusCode, Id and Agent here.
            var workflowFields = GetWorkflowFields(entityCode);

            var tab = new EditorConfigTab
            {
                CounterColumn = "NbrAutomations",
                EntityCode = EntityCode.Automation.ToString(),
                Name = "Automation",
                Type = "automations",
                WorkflowFields = workflowFields,
                Fields = new List<EditorConfigTabField>
                {
                    new EditorConfigTabField
                    {
                        Caption = "Id",
                        Name = "Id",
                        Type = FieldTypes.TINYTEXT,
                        Width = 60
                    },
                    new EditorConfigTabField
                    {
                        Caption = "Agent",
                        Name = "Agent",
                        Type = FieldTypes.TINYTEXT,
                        Width = 200
                    },
                    new EditorConfigTabField
                    {
                        Caption = "Run Mode",
                        Name = "RunInplaceDescription",
                        Type = FieldTypes.HTMLMEMO,
                        Width = 250
                    },
                    new EditorConfigTabField
                    {
                        Caption = "Title",
                        Name = "Title",
                        Type = FieldTypes.TINYTEXT,
                        Width = 270
                    },
                    new EditorConfigTabField
                    {
                        Caption = "File Name",
                        Name = "FileName",
                        Type = FieldTypes.LINK,
                        Width = 220
                    },
                    new EditorConfigTabField
                    {
                        Caption = "Time Out(sec.)",
                        Name = "TimeOut",
                        Type = FieldTypes.TINYTEXT,
                        Width = 100
                    },
                    new EditorConfigTabField
                    {
                        Caption = "Date Created",
                        Name = "DateCreated",
                        Type = FieldTypes.DATETime,
                        Width = 180
                    },
                    new EditorConfigTabField
                    {
                        Caption = "Date Updated",
                        Name = "DateUpdated",
                        Type = FieldTypes.DATETime,
                        Width = 180
                    }
                }
            };

            return tab;
        }

        /// <summary>
        /// The token values tab carries only its identity, with no Fields list, counter column or
        /// filters.
        /// </summary>
        private EditorConfigTab GetTokenValuesTab()
        {
            var tab = new EditorConfigTab
            {
                EntityCode = EntityCode.TestStep.ToString(),
                Name = "Token Values",
                Type = "tokenvalues",
            };

            return tab;
        }

        /// <summary>
        /// The columns come from GetFieldsForRunHistoryTab for the item's own entity code. The
        /// tab's EntityCode is always TESTSETRUN, whatever code is passed in.
        /// </summary>
        private EditorConfigTab GetRunHistoryTab(EntityCode entityCode)
        {
            var relatedFields = GetFieldsForRunHistoryTab(entityCode);

            var tab = new EditorConfigTab
            {
                EntityCode = EntityCode.TESTSETRUN.ToString(),
                Fields = relatedFields,
                Name = "Run History",
                Type = "runhistory"
            };

            return tab;
        }

        /// <summary>
        /// Builds the versions tab with fixed columns. None sets Editable, so edit rights are not
        /// consulted here.
        /// </summary>
        private EditorConfigTab GetVersionsTab()
        {
            var tab = new EditorConfigTab
            {
                EntityCode = EntityCode.TestStep.ToString(),
                Fields = new List<EditorConfigTabField>
                {
                    new EditorConfigTabField { Caption = "Version", Name = "Version", Type = FieldTypes.TINYTEXT, Width = 60 },
                    new EditorConfigTabField { Caption = "Date Created", Name = "DateCreated", Type = FieldTypes.DATETime, Width = 180 },
                    new EditorConfigTabField { Caption = "Date Updated", Name = "DateUpdated", Type = FieldTypes.DATETime, Width = 180},
                    new EditorConfigTabField { Caption = "# Steps", Name = "NbrSteps", Type = FieldTypes.TINYTEXT, Width = 60 },
                    new EditorConfigTabField { Caption = "Updated By", Name = "UserName", Type = FieldTypes.TINYTEXT, Width = 120 },
                    new EditorConfigTabField { Caption = "Last Run Test Set", Name = "LastRunTestSetTitle", Type = FieldTypes.TINYTEXT, Width = 120 },
                    new EditorConfigTabField { Caption = "Date Last Run", Name = "LastRunDate", Type = FieldTypes.DATETime, Width = 180 }
                },
                Name = "Versions",
                Type = "versions"
            };

            return tab;
        }

        /// <summary>
        /// Builds the email alerts tab. Its columns are the NOTIFIER metadata fields for the
        /// current user, project and department, mapped from Metadata to EditorConfigTabField. The
        /// tab offers add, edit and delete actions and uses ListName as its title field.
        /// </summary>
        private EditorConfigTab GetEmailAlertsTab()
        {
            var fields = GetFields(EntityCode.NOTIFIER, _requestContext.UserId, _requestContext.ProjId, _requestContext.DeptId);
            // ToList turns the mapped sequence into the List that the Fields property is assigned.
            var mappedFields = _mapper.MapToResponse<EditorConfigTabField, Metadata>(fields).ToList();

            var tab = new EditorConfigTab
            {
                Name = "Email Alerts",
                Type = "emailalerts",
                EntityCode = EntityCode.NOTIFIER.ToString(),
                Actions = new List<EditorConfigTabAction>
                {
                    new EditorConfigTabAction {Type = "add"},
                    new EditorConfigTabAction {Type = "edit"},
                    new EditorConfigTabAction {Type = "delete"}
                },
                WorkflowFields = new List<string> { "Id", "EventRule" },
                Fields = mappedFields,
                TitleField = new EditorConfigTabField
                {
                    Name = "ListName",
                    Type = FieldTypes.TINYTEXT,
                    Caption = "Name",
                    Width = 50
                }
            };

            return tab;
        }

        /// <summary>
        /// The tab name depends on the entity being edited: a TestSet shows "Items to Run" and any
        /// other entity shows "Linked Items". The EntityCode is TESTLINK either way.
        /// </summary>
        private EditorConfigTab GetLinkedItemsTab()
        {
            var tab = new EditorConfigTab
            {
                EntityCode = EntityCode.TESTLINK.ToString(),
                Name = _requestContext.EntityCode == EntityCode.TestSet ? "Items to Run" : "Linked Items",
                Type = "linkeditems",
            };

            return tab;
        }

        /// <summary>
        /// Builds the tests tab from user-specific metadata columns and sidebar columns. It also
        /// restores the user's saved folder, filter and search phrase as combobox items.
        /// </summary>
        private EditorConfigTab GetTestsTab(bool canUpdate, bool canDoOperationWithFolder)
        {
            var entityCode = EntityCode.TestStep;

            var userId = _requestContext.UserId;
            var projId = _requestContext.ProjId;

            // The boolean argument selects between two field sets: the false result feeds the grid
            // columns and the true result feeds the sidebar.
            var testLinkTabFields = GetTestsTabFields(userId, projId, false).ToList();
            var sidebarFields = GetTestsTabFields(userId, projId, true).ToList();

            // Both lists pass through ReplaceFolderId before mapping, so the grid and the sidebar
            // receive the same treatment.
            ReplaceFolderId(testLinkTabFields);
            ReplaceFolderId(sidebarFields);

            var fields = _mapper.MapToResponse<EditorConfigTabField, Metadata>(testLinkTabFields).ToList();
            var mappedSidebarFields = _mapper.MapToResponse<EditorConfigTabField, Metadata>(sidebarFields).ToList();

            // These saved selections are stored under the TestStep entity code for this user and
            // project. They supply the FolderId, FilterId and SearchPhrase used below.
            var savedFilters = _preferenceManager.GetTestSetTestsFilters(entityCode, _requestContext.UserId, _requestContext.ProjId);

            // Change EntityCode to Test to use a FolderExpressionBuilder
            var originalEntity = _requestContext.EntityCode;
            // This changes shared request state. Both lookups must run between this line and the
            // restore below, and anything they call sees TestStep as the current entity.
            _requestContext.EntityCode = entityCode;
            // The folder is looked up only when canDoOperationWithFolder is true; otherwise it
            // stays null. Only FullFolderName and Id are requested.
            var folder = canDoOperationWithFolder
                ? _folderManager.GetCollection(x => x.Id == savedFilters.FolderId, null, null, _fieldsParamsFactory.CreateFieldsParams<Folder>(x => x.FullFolderName, x => x.Id)).FirstOrDefault()
                : null;
            // The filter is always looked up by the saved FilterId. FirstOrDefault yields null
            // when no filter matches.
            var filter = _filterManager.GetCollection(x => x.Id == savedFilters.FilterId, null, null, _fieldsParamsFactory.CreateFieldsParams<Filter>(x => x.Title, x => x.Id)).FirstOrDefault(); // it's enough to get Title and Id fields
            // Restoring the caller's entity code matters because later code in this request reads
            // _requestContext.EntityCode again, for example the linked items tab name.
            _requestContext.EntityCode = originalEntity;

            // The search phrase serves as both value and caption, since it has no separate display
            // text.
            var searchPhrase = new ComboboxItem { Value = savedFilters.SearchPhrase, Caption = savedFilters.SearchPhrase };

            // A null folder or filter becomes Value "0" with a null Caption. For example, when
            // folder operations are not allowed, FolderId is sent as {Value "0", Caption null}.
            var filters = new Dictionary<string, ComboboxItem>
            {
                { "FolderId", new ComboboxItem { Value = folder?.Id.ToString() ?? "0", Caption = folder?.FullFolderName } },
                { "FilterId", new ComboboxItem { Value = filter?.Id.ToString() ?? "0", Caption = filter?.Title } },
                { "SearchPhrase", searchPhrase }
            };

            // Each of the three fixed columns is inserted at index 0 only when no column of that
            // name exists yet, which prevents duplicates. When all three are missing, the final
            // order is Seq, IsTestSetItemActive, IsStoppedOnFail, then the metadata columns.
            if (fields.All(x => x.Name != "IsStoppedOnFail"))
            {
                fields.Insert(0, new EditorConfigTabField
                    {
                        Caption = "Stop on Failure?",
                        Name = "IsStoppedOnFail",
                        Type = FieldTypes.BOOL,
                        Width = 100,
                        Editable = canUpdate
                    }
                );
            }

            // If the metadata already has IsTestSetItemActive, that column keeps its own position,
            // while Seq and IsStoppedOnFail are still prepended.
            if (fields.All(x => x.Name != "IsTestSetItemActive"))
            {
                fields.Insert(0, new EditorConfigTabField
                    {
                        Caption = "Is Active?",
                        Name = "IsTestSetItemActive",
                        Type = FieldTypes.BOOL,
                        Width = 100,
                        Editable = canUpdate
                    }
                );
            }

            // The prepended Seq column sets no Editable flag, unlike the other two fixed columns.
            if (fields.All(x => x.Name != "Seq"))
            {
                fields.Insert(0, new EditorConfigTabField
                    {
                        Caption = "Seq",
                        Name = "Seq",
                        Type = FieldTypes.TINYTEXT,
                        Width = 60
                    }
                );
            }

            //Add IsEditable flags for existing fields of the test
            CheckTestsTabFields(fields, canUpdate);

            // The SavedFilters built above replace the preference object here, so the client
            // receives the resolved folder and filter captions rather than bare ids.
            var tab = new EditorConfigTab
            {
                CounterColumn = "NbrTests",
                EntityCode = EntityCode.TestStep.ToString(),
                Name = "Tests",
                Type = "tests",
                Fields = fields,
                SidebarFields = mappedSidebarFields,
                SavedFilters = filters
            };

            return tab;
        }

        /// <summary>
        /// Adjusts the mapped test columns in place and returns nothing. For each name, only the
        /// first match is changed. Renaming IsActive keeps it separate from the prepended
        /// IsTestSetItemActive column, and Id becomes TestId.
        /// </summary>
        private void CheckTestsTabFields(List<EditorConfigTabField> fields, bool canUpdate)
        {
            var testIsActiveField = fields.FirstOrDefault(x => x.Name == "IsActive");

            if (testIsActiveField != null)
            {
                testIsActiveField.Name = "TestIsActive";
                testIsActiveField.Caption = "Is Test Active?";
            }

            // If no Id column exists, nothing is renamed and no error occurs.
            var testIdField = fields.FirstOrDefault(x => x.Name == "Id");

            if (testIdField != null)
            {
                testIdField.Name = "TestId";
            }

            // The AssignedToName column becomes editable by canUpdate, and its Source is set to
            // AssigneeUserId.
            var testAssignedToUserField = fields.FirstOrDefault(x => x.Name == "AssignedToName");
            if (testAssignedToUserField != null)
            {
                testAssignedToUserField.Editable = canUpdate;
                testAssignedToUserField.Source = "AssigneeUserId";
            }

            // The DefaultHostName column gets the same treatment, with DefaultHostId as its
            // Source.
            var testDefaultHostField = fields.FirstOrDefault(x => x.Name == "DefaultHostName");
            if (testDefaultHostField != null)
            {
                testDefaultHostField.Editable = canUpdate;
                testDefaultHostField.Source = "DefaultHostId";
            }

        }

        /// <summary>
        /// Builds the parameters tab for whatever entity the request is editing. canEdit drives
        /// every column's Editable flag, and all columns are explicitly visible.
        /// </summary>
        private EditorConfigTab GetTestParamsTab(bool canEdit)
        {
            var tab = new EditorConfigTab
            {
                EntityCode = _requestContext.EntityCode.ToString(),
                Name = "Parameters",
                Type = "testparams",
                CounterColumn = "NbrTestParameters",
                Fields = new List<EditorConfigTabField>
                {
                    new EditorConfigTabField
                    {
                        // Parameter names must be present, unique and match ^[a-zA-Z0-9_]+$. For
                        // example, "user_id1" passes, while "user-id" and "user id" fail with the
                        // message below. Descriptions are limited to 1000 characters by the
                        // MaxLength rule.
                        Caption = "Name",
                        Name = "Name",
                        Type = FieldTypes.TINYTEXT,
                        Width = 200,
                        Editable = canEdit,
                        Hidden = false,
                        ValidationRules = new List<EditorConfigTabFieldValidationRule>
                        {
                            new EditorConfigTabFieldValidationRule { Name = "Required" },
                            new EditorConfigTabFieldValidationRule { Name = "Unique" },
                            new EditorConfigTabFieldValidationRule
                            {
                                Name = "Regexp",
                                Value = @"^[a-zA-Z0-9_]+$",
                                ErrorMessage = "A parameter name must not be empty and must contain only letters, numbers or underscores."
                            }
                        }
                    },
                    new EditorConfigTabField
                    {
                        Caption = "Default Value",
                        Name = "DefaultValue",
                        Type = FieldTypes.TINYTEXT,
                        Width = 200,
                        Editable = canEdit,
                        Hidden = false
                    },
                    new EditorConfigTabField
                    {
                        Caption = "Description",
                        Name = "Description",
                        Type = FieldTypes.TINYTEXT,
                        Width = 500,
                        Editable = canEdit,
                        Hidden = false,
                        ValidationRules = new List<EditorConfigTabFieldValidationRule>
                        {
                            new EditorConfigTabFieldValidationRule { Name = "MaxLength", Value = "1000" }
                        }
                    }
                }
            };

            return tab;
        }

        /// <summary>
        /// Builds the list of workflow field names for an entity code, and the order of additions
        /// is the order in the result. A Release yields StatusCode, Id, ReleaseType, a TestSet
        /// yields only Id, and a NOTIFIERRULE yields StatusCode, Id, EventRule, EntityCode.
        /// </summary>
        private List<string> GetWorkflowFields(EntityCode entityCode)
        {
            var workflowFields = new List<string>();

            // StatusCode is left out for the six listed codes: milestones, config item milestones,
            // test sets and the three deployment codes. Every other code includes it.
            if (entityCode != EntityCode.MILESTONE && entityCode != EntityCode.CONFIGITEMMILESTONE
                    && entityCode != EntityCode.TestSet && entityCode != EntityCode.DEPLOYMENT
                    && entityCode != EntityCode.DEPLOYMENTENVIRONMENT && entityCode != EntityCode.DEPLOYMENTSTEP)
            {
                workflowFields.Add("StatusCode");
            }

            // Id is added for every entity code, and it comes after StatusCode when StatusCode is
            // present.
            workflowFields.Add("Id");

            if (entityCode == EntityCode.Release)
            {
                workflowFields.Add("ReleaseType");
            }

            if (entityCode == EntityCode.TestStep)
            {
                workflowFields.Add("Agent");
            }

            // Only NOTIFIERRULE adds two extra fields, EventRule and then EntityCode.
            if (entityCode == EntityCode.NOTIFIERRULE)
            {
                workflowFields.Add("EventRule");
                workflowFields.Add("EntityCode");
            }

            return workflowFields;
        }
        #endregion
    }
}
