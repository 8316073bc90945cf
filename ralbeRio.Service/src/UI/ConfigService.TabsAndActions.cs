/*
 * Builds the per-entity UI configuration that the config service returns: which editor tabs each
 * entity code gets, which caption-menu and row actions its listing shows, and how several tabs are
 * assembled. Three Create methods fill lookup dictionaries keyed by EntityCode, and a fourth maps
 * each tab type to a builder lambda. Those fields must be filled before GetListingAction,
 * GetListingConfigAction or any tab lookup runs, because those methods read them directly. Enum
 * values reach the client as their ToString names. Edit and notes tab settings come from per-user
 * or per-department preferences, read through _preferenceManager with IDs from _requestContext.
 */
using ralbeRio.Service.Entity.UI.Config;
using ralbeRio.Service.Entity.Common;
using System;
using System.Collections.Generic;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ServiceStack;
using System.Web.Hosting;
using ZALNETIA.Core.Contracts;
using evsaRio.WebHooks.DTO;

namespace ralbeRio.Service.UI
{
    public partial class ConfigService : SecureRequestServiceBase
    {
        /// <summary>
        /// Fills entitiesTabs with the ordered tab types each entity's editor offers. Entities
        /// missing from this dictionary get no tab list from it, so adding an entity to the editor
        /// means adding a row here.
        /// </summary>
        private void CreateEntitiesTabsDictionary()
        {
            // A fresh dictionary is assigned before the Add calls, so calling this method again
            // rebuilds the map instead of throwing. Listing the same EntityCode twice within one
            // run would make Add throw ArgumentException.
            entitiesTabs = new Dictionary<EntityCode, List<EditorConfigTabTypes>>();

            // Lists keep insertion order, so any caller that walks these lists sees the tabs in
            // exactly the order written here; edit comes first for every entity in this map.
            entitiesTabs.Add(EntityCode.Tickets, new List<EditorConfigTabTypes>() { EditorConfigTabTypes.edit, EditorConfigTabTypes.linkeditems, EditorConfigTabTypes.history, EditorConfigTabTypes.notes, EditorConfigTabTypes.files, EditorConfigTabTypes.fastedithistory });
            entitiesTabs.Add(EntityCode.Incidents, new List<EditorConfigTabTypes>() { EditorConfigTabTypes.edit, EditorConfigTabTypes.linkeditems, EditorConfigTabTypes.history, EditorConfigTabTypes.notes, EditorConfigTabTypes.files, EditorConfigTabTypes.fastedithistory });
            entitiesTabs.Add(EntityCode.TestSteps, new List<EditorConfigTabTypes>() { EditorConfigTabTypes.edit, EditorConfigTabTypes.linkeditems, EditorConfigTabTypes.history, EditorConfigTabTypes.notes, EditorConfigTabTypes.files });

            // Tests get the widest set (13 tabs), including steps, automations, token values,
            // versions and the reverse-link tab entitieslinkedtotest. Each of these needs a
            // matching builder in methodsForGettingEditorConfigTab.
            entitiesTabs.Add(EntityCode.Tests, new List<EditorConfigTabTypes>() { EditorConfigTabTypes.edit, EditorConfigTabTypes.steps, EditorConfigTabTypes.linkeditems, EditorConfigTabTypes.testparams, EditorConfigTabTypes.automations, EditorConfigTabTypes.tokenvalues, EditorConfigTabTypes.runhistory, EditorConfigTabTypes.versions, EditorConfigTabTypes.entitieslinkedtotest, EditorConfigTabTypes.history, EditorConfigTabTypes.notes, EditorConfigTabTypes.files, EditorConfigTabTypes.fastedithistory});
            entitiesTabs.Add(EntityCode.TestShells, new List<EditorConfigTabTypes>() { EditorConfigTabTypes.edit, EditorConfigTabTypes.tests, EditorConfigTabTypes.linkeditems, EditorConfigTabTypes.testparams, EditorConfigTabTypes.runhistory, EditorConfigTabTypes.history, EditorConfigTabTypes.notes, EditorConfigTabTypes.files, EditorConfigTabTypes.fastedithistory });
            entitiesTabs.Add(EntityCode.TestCaseFolders, new List<EditorConfigTabTypes>() { EditorConfigTabTypes.edit, EditorConfigTabTypes.linkeditems, EditorConfigTabTypes.runhistory, EditorConfigTabTypes.history, EditorConfigTabTypes.notes, EditorConfigTabTypes.files, EditorConfigTabTypes.fastedithistory });
            
            entitiesTabs.Add(EntityCode.TestSets, new List<EditorConfigTabTypes>() { EditorConfigTabTypes.edit, EditorConfigTabTypes.linkeditems, EditorConfigTabTypes.history, EditorConfigTabTypes.notes, EditorConfigTabTypes.files });
            entitiesTabs.Add(EntityCode.InternalUsers, new List<EditorConfigTabTypes>() { EditorConfigTabTypes.edit, EditorConfigTabTypes.linkeditems, EditorConfigTabTypes.runhistory, EditorConfigTabTypes.history, EditorConfigTabTypes.notes, EditorConfigTabTypes.files });
            
            entitiesTabs.Add(EntityCode.Projects, new List<EditorConfigTabTypes>() { EditorConfigTabTypes.edit, EditorConfigTabTypes.linkeditems, EditorConfigTabTypes.history, EditorConfigTabTypes.notes, EditorConfigTabTypes.files, EditorConfigTabTypes.fastedithistory });
            entitiesTabs.Add(EntityCode.Releases, new List<EditorConfigTabTypes>() { EditorConfigTabTypes.edit, EditorConfigTabTypes.linkeditems, EditorConfigTabTypes.history, EditorConfigTabTypes.notes, EditorConfigTabTypes.files });

            // Choice list items and the two configuration entities below get only a short list of
            // tabs. No linked items, notes or files tab is listed for them.
            entitiesTabs.Add(EntityCode.ChoiceListItems, new List<EditorConfigTabTypes>() { EditorConfigTabTypes.edit, EditorConfigTabTypes.history, EditorConfigTabTypes.emailalerts });
            entitiesTabs.Add(EntityCode.TrackingCategories, new List<EditorConfigTabTypes>() { EditorConfigTabTypes.edit });					
			entitiesTabs.Add(EntityCode.WorkflowStatusesConfig, new List<EditorConfigTabTypes>() { EditorConfigTabTypes.edit, EditorConfigTabTypes.history });
		}

        /// <summary>
        /// Maps every tab type to a lambda that builds its EditorConfigTab. The delegate takes two
        /// untyped arguments: x is cast to EntityCode for some tabs and to bool for others, and y
        /// is read only by the tests tab. A caller must therefore pass the value the specific tab
        /// type expects.
        /// </summary>
        private void CreateMethodsForGettingEditorConfigTabDictionary()
        {
            // Replaced wholesale on each call, like the other lookup fields, so the builders
            // always capture the current instance through this.
            methodsForGettingEditorConfigTab = new Dictionary<EditorConfigTabTypes, GetEditorConfigTabDelegate>();

            // Edit, automations and run history treat x as the entity code. Notes, files, steps
            // and test params treat it as a permission-style flag. History, fast edit history,
            // token values, versions, linked items, email alerts and the reverse-link tab ignore
            // both arguments.
            methodsForGettingEditorConfigTab.Add(EditorConfigTabTypes.edit, (x, y) => this.GetEditTab((EntityCode)x));
            methodsForGettingEditorConfigTab.Add(EditorConfigTabTypes.history, (x, y) => this.GetHistoryTab());
            methodsForGettingEditorConfigTab.Add(EditorConfigTabTypes.notes, (x, y) => this.GetNotesTab((bool)x));
            methodsForGettingEditorConfigTab.Add(EditorConfigTabTypes.files, (x, y) => this.GetFilesTab((bool)x));
            methodsForGettingEditorConfigTab.Add(EditorConfigTabTypes.fastedithistory, (x, y) => this.GetFastEditHistoryTab());

            methodsForGettingEditorConfigTab.Add(EditorConfigTabTypes.steps, (x, y) => this.GetStepsTab((bool)x));
            methodsForGettingEditorConfigTab.Add(EditorConfigTabTypes.automations, (x, y) => this.GetAutomationsTab((EntityCode)x));
            methodsForGettingEditorConfigTab.Add(EditorConfigTabTypes.tokenvalues, (x, y) => this.GetTokenValuesTab());
            methodsForGettingEditorConfigTab.Add(EditorConfigTabTypes.runhistory, (x, y) => this.GetRunHistoryTab((EntityCode)x));
            methodsForGettingEditorConfigTab.Add(EditorConfigTabTypes.versions, (x, y) => this.GetVersionsTab());
            // Only builder that uses both arguments, passing two flags to GetTestsTab, so callers
            // requesting the tests tab must supply y as a bool as well.
            methodsForGettingEditorConfigTab.Add(EditorConfigTabTypes.tests, (x, y) => this.GetTestsTab((bool)x, (bool)y));
            methodsForGettingEditorConfigTab.Add(EditorConfigTabTypes.testparams, (x, y) => this.GetTestParamsTab((bool)x));
            methodsForGettingEditorConfigTab.Add(EditorConfigTabTypes.linkeditems, (x, y) => this.GetLinkedItemsTab());
            methodsForGettingEditorConfigTab.Add(EditorConfigTabTypes.emailalerts, (x, y) => this.GetEmailAlertsTab());
            methodsForGettingEditorConfigTab.Add(EditorConfigTabTypes.entitieslinkedtotest, (x, y) => this.GetEntitiesLinkedToTestTab());
        }

        /// <summary>
        /// Fills entitiesCaptionActions with the caption-menu entries for each entity's listing.
        /// Order matters for display, and delimiter may appear several times to split the menu into
        /// groups.
        /// </summary>
        private void CreateEntitiesCaptionActionsDictionary()
        {
            // Lists may hold the same value more than once, which is how repeated delimiter
            // separators are represented. GetListingAction turns each occurrence into its own
            // config entry.
            entitiesCaptionActions = new Dictionary<EntityCode, List<CaptionActions>>();

            // Tickets, Incidents, Tests and Projects share the same 20-entry menu. TestShells,
            // TestCaseFolders and others differ by dropping import, workflow management or layout
            // entries.
            entitiesCaptionActions.Add(EntityCode.Tickets, new List<CaptionActions>() { CaptionActions.layoutposition, CaptionActions.managefields, CaptionActions.sortingdialog, CaptionActions.delimiter, CaptionActions.fastedit, CaptionActions.delimiter, CaptionActions.manageworkflows, CaptionActions.managecustomfields, CaptionActions.managechoicelists, CaptionActions.delimiter, CaptionActions.printlist, CaptionActions.delimiter, CaptionActions.importcsv, CaptionActions.exportxmlvisible, CaptionActions.exportxmlall, CaptionActions.exportcsvvisible, CaptionActions.exportcsvall, CaptionActions.delimiter, CaptionActions.traceability, CaptionActions.showinactive });
            entitiesCaptionActions.Add(EntityCode.TestSteps, new List<CaptionActions>() { CaptionActions.layoutposition, CaptionActions.managefields, CaptionActions.sortingdialog, CaptionActions.delimiter, CaptionActions.fastedit, CaptionActions.delimiter, CaptionActions.manageworkflows, CaptionActions.managecustomfields, CaptionActions.managechoicelists, CaptionActions.delimiter, CaptionActions.exportxmlvisible, CaptionActions.exportxmlall, CaptionActions.exportcsvvisible, CaptionActions.exportcsvall, CaptionActions.delimiter, CaptionActions.showinactive });
            entitiesCaptionActions.Add(EntityCode.Incidents, new List<CaptionActions>() { CaptionActions.layoutposition, CaptionActions.managefields, CaptionActions.sortingdialog, CaptionActions.delimiter, CaptionActions.fastedit, CaptionActions.delimiter, CaptionActions.manageworkflows, CaptionActions.managecustomfields, CaptionActions.managechoicelists, CaptionActions.delimiter, CaptionActions.printlist, CaptionActions.delimiter, CaptionActions.importcsv, CaptionActions.exportxmlvisible, CaptionActions.exportxmlall, CaptionActions.exportcsvvisible, CaptionActions.exportcsvall, CaptionActions.delimiter, CaptionActions.traceability, CaptionActions.showinactive });
            entitiesCaptionActions.Add(EntityCode.Tests, new List<CaptionActions>() { CaptionActions.layoutposition, CaptionActions.managefields, CaptionActions.sortingdialog, CaptionActions.delimiter, CaptionActions.fastedit, CaptionActions.delimiter, CaptionActions.manageworkflows, CaptionActions.managecustomfields, CaptionActions.managechoicelists, CaptionActions.delimiter, CaptionActions.printlist, CaptionActions.delimiter, CaptionActions.importcsv, CaptionActions.exportxmlvisible, CaptionActions.exportxmlall, CaptionActions.exportcsvvisible, CaptionActions.exportcsvall, CaptionActions.delimiter, CaptionActions.traceability, CaptionActions.showinactive });
            entitiesCaptionActions.Add(EntityCode.TestShells, new List<CaptionActions>() { CaptionActions.layoutposition, CaptionActions.managefields, CaptionActions.sortingdialog, CaptionActions.delimiter, CaptionActions.fastedit, CaptionActions.delimiter, CaptionActions.manageworkflows, CaptionActions.managecustomfields, CaptionActions.managechoicelists, CaptionActions.delimiter, CaptionActions.printlist, CaptionActions.delimiter, CaptionActions.exportxmlvisible, CaptionActions.exportxmlall, CaptionActions.exportcsvvisible, CaptionActions.exportcsvall, CaptionActions.delimiter, CaptionActions.traceability, CaptionActions.showinactive });
            entitiesCaptionActions.Add(EntityCode.TestCaseFolders, new List<CaptionActions>() { CaptionActions.layoutposition, CaptionActions.managefields, CaptionActions.sortingdialog, CaptionActions.delimiter, CaptionActions.fastedit, CaptionActions.delimiter, CaptionActions.managecustomfields, CaptionActions.managechoicelists, CaptionActions.delimiter, CaptionActions.printlist, CaptionActions.delimiter, CaptionActions.importcsv, CaptionActions.exportxmlvisible, CaptionActions.exportxmlall, CaptionActions.exportcsvvisible, CaptionActions.exportcsvall, CaptionActions.delimiter, CaptionActions.traceability, CaptionActions.showinactive });
            // TestSetRuns appears here and in the listing-action map but has no entry in
            // entitiesTabs, so it has listing actions without an editor tab list from this file.
            entitiesCaptionActions.Add(EntityCode.TestSetRuns, new List<CaptionActions>() { CaptionActions.managefields, CaptionActions.sortingdialog, CaptionActions.delimiter, CaptionActions.fastedit, CaptionActions.delimiter, CaptionActions.printlist, CaptionActions.delimiter, CaptionActions.exportxmlvisible, CaptionActions.exportxmlall, CaptionActions.exportcsvvisible, CaptionActions.exportcsvall, CaptionActions.delimiter, CaptionActions.showinactive});
            entitiesCaptionActions.Add(EntityCode.TestSets, new List<CaptionActions>() { CaptionActions.managefields, CaptionActions.sortingdialog, CaptionActions.delimiter, CaptionActions.fastedit, CaptionActions.delimiter, CaptionActions.managecustomfields, CaptionActions.managechoicelists, CaptionActions.delimiter, CaptionActions.exportxmlvisible, CaptionActions.exportxmlall, CaptionActions.exportcsvvisible, CaptionActions.exportcsvall, CaptionActions.delimiter, CaptionActions.traceability });
            entitiesCaptionActions.Add(EntityCode.InternalUsers, new List<CaptionActions>() { CaptionActions.managefields, CaptionActions.sortingdialog, CaptionActions.delimiter, CaptionActions.fastedit, CaptionActions.delimiter, CaptionActions.managecustomfields, CaptionActions.managechoicelists, CaptionActions.delimiter, CaptionActions.exportxmlvisible, CaptionActions.exportxmlall, CaptionActions.exportcsvvisible, CaptionActions.exportcsvall, CaptionActions.delimiter, CaptionActions.traceability, CaptionActions.showinactive});
            entitiesCaptionActions.Add(EntityCode.Projects, new List<CaptionActions>() { CaptionActions.layoutposition, CaptionActions.managefields, CaptionActions.sortingdialog, CaptionActions.delimiter, CaptionActions.fastedit, CaptionActions.delimiter, CaptionActions.manageworkflows, CaptionActions.managecustomfields, CaptionActions.managechoicelists, CaptionActions.delimiter, CaptionActions.printlist, CaptionActions.delimiter, CaptionActions.importcsv, CaptionActions.exportxmlvisible, CaptionActions.exportxmlall, CaptionActions.exportcsvvisible, CaptionActions.exportcsvall, CaptionActions.delimiter, CaptionActions.traceability, CaptionActions.showinactive });
            // Releases is the only entity whose menu includes titlesetup. It has no
            // managecustomfields entry.
            entitiesCaptionActions.Add(EntityCode.Releases, new List<CaptionActions>() { CaptionActions.managefields, CaptionActions.sortingdialog, CaptionActions.titlesetup, CaptionActions.delimiter, CaptionActions.fastedit, CaptionActions.delimiter, CaptionActions.manageworkflows, CaptionActions.managechoicelists, CaptionActions.delimiter, CaptionActions.importcsv, CaptionActions.exportxmlvisible, CaptionActions.exportxmlall, CaptionActions.exportcsvvisible, CaptionActions.exportcsvall, CaptionActions.delimiter, CaptionActions.traceability});
            // Smallest menu: only field management and sorting, with no separators or export
            // entries.
            entitiesCaptionActions.Add(EntityCode.ChoiceListItems, new List<CaptionActions>() { CaptionActions.managefields, CaptionActions.sortingdialog});
        }

        /// <summary>
        /// Fills entitiesListingConfigActionTypes with the per-row actions each entity's listing
        /// offers, in display order.
        /// </summary>
        private void CreateEntitiesListingConfigActionTypesDictionary()
        {
            // Rebuilt on each call, like the other maps. A repeated key in the Add sequence would
            // throw ArgumentException.
            entitiesListingConfigActionTypes = new Dictionary<EntityCode, List<ListingConfigActionTypes>>();

            entitiesListingConfigActionTypes.Add(EntityCode.Tickets, new List<ListingConfigActionTypes>() { ListingConfigActionTypes.editaction, ListingConfigActionTypes.emailaction, ListingConfigActionTypes.printaction, ListingConfigActionTypes.myhoursaction });
            entitiesListingConfigActionTypes.Add(EntityCode.Incidents, new List<ListingConfigActionTypes>() { ListingConfigActionTypes.editaction, ListingConfigActionTypes.emailaction, ListingConfigActionTypes.printaction, ListingConfigActionTypes.myhoursaction });
            // Test steps get structural actions such as drill-down, linking, add and delete
            // instead of the email and print actions most other entities list.
            entitiesListingConfigActionTypes.Add(EntityCode.TestSteps, new List<ListingConfigActionTypes>() { ListingConfigActionTypes.editaction, ListingConfigActionTypes.drilldownaction, ListingConfigActionTypes.viewhierarchicalreleaseaction, ListingConfigActionTypes.linkitemsaction, ListingConfigActionTypes.addaction, ListingConfigActionTypes.deleteaction });

            entitiesListingConfigActionTypes.Add(EntityCode.Tests, new List<ListingConfigActionTypes>() { ListingConfigActionTypes.editaction, ListingConfigActionTypes.runnowaction, ListingConfigActionTypes.emailaction, ListingConfigActionTypes.printaction, ListingConfigActionTypes.resumerunaction});
            entitiesListingConfigActionTypes.Add(EntityCode.TestShells, new List<ListingConfigActionTypes>() { ListingConfigActionTypes.editaction, ListingConfigActionTypes.runnowaction, ListingConfigActionTypes.emailaction, ListingConfigActionTypes.printaction, ListingConfigActionTypes.resumerunaction });
            entitiesListingConfigActionTypes.Add(EntityCode.TestCaseFolders, new List<ListingConfigActionTypes>() { ListingConfigActionTypes.editaction, ListingConfigActionTypes.emailaction, ListingConfigActionTypes.printaction});

            // Test set runs are the only entity here without editaction. Their actions are
            // run-oriented: view, resume, restart and trend.
            entitiesListingConfigActionTypes.Add(EntityCode.TestSetRuns, new List<ListingConfigActionTypes>() { ListingConfigActionTypes.viewrunaction, ListingConfigActionTypes.resumerunaction, ListingConfigActionTypes.restartrunaction, ListingConfigActionTypes.viewtestruntrendaction, ListingConfigActionTypes.printaction, ListingConfigActionTypes.deleteaction});
            entitiesListingConfigActionTypes.Add(EntityCode.TestSets, new List<ListingConfigActionTypes>() { ListingConfigActionTypes.editaction, ListingConfigActionTypes.printaction, ListingConfigActionTypes.emailaction });
            entitiesListingConfigActionTypes.Add(EntityCode.InternalUsers, new List<ListingConfigActionTypes>() { ListingConfigActionTypes.editaction, ListingConfigActionTypes.emailaction, ListingConfigActionTypes.printaction });

            entitiesListingConfigActionTypes.Add(EntityCode.Projects, new List<ListingConfigActionTypes>() { ListingConfigActionTypes.editaction, ListingConfigActionTypes.emailaction, ListingConfigActionTypes.printaction, ListingConfigActionTypes.myhoursaction });
            entitiesListingConfigActionTypes.Add(EntityCode.Releases, new List<ListingConfigActionTypes>() { ListingConfigActionTypes.editaction, ListingConfigActionTypes.emailaction, ListingConfigActionTypes.printaction });

            // Choice list items expose field management and email alert actions in addition to
            // edit.
            entitiesListingConfigActionTypes.Add(EntityCode.ChoiceListItems, new List<ListingConfigActionTypes>() { ListingConfigActionTypes.editaction, ListingConfigActionTypes.managefieldsaction, ListingConfigActionTypes.emailalertaction});
        }

        /// <summary>
        /// Builds the right-aligned caption toolbar item for an entity's listing from
        /// entitiesCaptionActions, emitting one config entry per listed action name. canAdd only
        /// controls whether the CSV import entry survives.
        /// </summary>
        private ListingConfigToolbarItem GetListingAction(EntityCode entityCode, bool canAdd)
        {
            // Config starts as an empty list, so an entity with no caption actions still yields a
            // usable item with zero entries instead of a null list.
            ListingConfigToolbarItem action = new ListingConfigToolbarItem() { Type = "listingaction", Position = "right", Config = new List<ListingConfigToolbarItemConfig>() };
            List<CaptionActions> captionActions;
            // TryGetValue avoids a KeyNotFoundException for entities absent from the map. Those
            // simply get the empty config.
            if (entitiesCaptionActions.TryGetValue(entityCode, out captionActions))
            {
                foreach (CaptionActions captionAction in captionActions)
                {
                    action.Config.Add(new ListingConfigToolbarItemConfig() { Name = captionAction.ToString() });
                }
            }
            // Removing after the loop keeps the stored list untouched. For Tickets with canAdd
            // false, the 20 entries drop to 19; for TestShells, whose list has no importcsv,
            // nothing changes.
            if(!canAdd)
            {
                // RemoveAll matches by name string, so it would also strip any other entry that
                // happened to share that name.
                action.Config.RemoveAll(x => x.Name == CaptionActions.importcsv.ToString());
            }
            return action;
        }

        /// <summary>
        /// Converts an entity's listing action types into ListingConfigAction objects whose Type is
        /// the enum name, preserving list order.
        /// </summary>
        private List<ListingConfigAction> GetListingConfigAction(EntityCode entityCode)
        {
            List<ListingConfigAction> actions = new List<ListingConfigAction>();
            List<ListingConfigActionTypes> listingConfigActionTypes;
            // An entity with no row in the map gets an empty list, never null.
            if (entitiesListingConfigActionTypes.TryGetValue(entityCode, out listingConfigActionTypes))
            {
                foreach (ListingConfigActionTypes listingConfigActionType in listingConfigActionTypes)
                {
                    actions.Add(new ListingConfigAction() { Type = listingConfigActionType.ToString() });
                }
            }
            return actions;
        }

		/// <summary>
		/// Assembles the edit tab by combining user and department preferences with the entity's
		/// workflow fields and column layout. For Releases it depends on
		/// _requestContext.ListTypeCode, because GetCountColumnsEdit throws when that value is
		/// blank.
		/// </summary>
		private EditorConfigTab GetEditTab(EntityCode entityCode)
        {
			// Looked up per user and department, so two users in the same department can see
			// different values.
			var rememberLastSelectedLinkedItemEnabled = _preferenceManager.GetRememberLastSelectedLinkedItemEnabled(_requestContext.UserId, _requestContext.DeptId);
			var workflowFields = GetWorkflowFields(entityCode);			  

			// TextEditorHeight comes from a department-level preference, while LayoutColumns comes
			// from a user-level preference with an entity-based fallback.
			return new EditorConfigTab() { Type = EditorConfigTabTypes.edit.ToString(), WorkflowFields = workflowFields, EntityCode = entityCode.ToString(), Name = "Edit", LayoutColumns = this.GetCountColumnsEdit(entityCode), TextEditorHeight=GetTextEditorHeight(), RememberLastLinkedItem= rememberLastSelectedLinkedItemEnabled };
        }
        /// <summary>
        /// Supplies the edit tab's text editor height from a department preference.
        /// </summary>
        private int? GetTextEditorHeight()
        {
            var height = _preferenceManager.GetTextEditorHeight(_requestContext.DeptId);
            // A stored zero is treated as unset and replaced with 150; any other value passes
            // through unchanged.
            return height==0? 150 : height;
        }

        /// <summary>
        /// Resolves how many layout columns the edit form uses. A saved per-user preference wins,
        /// and otherwise a fixed default applies per entity. For Projects with nothing saved the
        /// result is 1; for Tickets it is 2.
        /// </summary>
        private int GetCountColumnsEdit(EntityCode entityCode)
        {
			string layoutKey = entityCode.ToString();
			// Releases keep separate layouts per list type, so the preference key is extended with
			// ListTypeCode. Other entities use the bare entity name as the key.
			if (entityCode == EntityCode.Releases)
			{
				if (String.IsNullOrWhiteSpace(_requestContext.ListTypeCode))
				{
					throw new ArgumentException("ListTypeCode is missing in the request context.");
				}
				// A Releases request with list type code X looks up the key "Releases-X", so each
				// release list type remembers its own column count.
				layoutKey = $"{entityCode}-{_requestContext.ListTypeCode}";
			}

			// The preference lookup is keyed by user ID only, not department.
			var columnsCount = _preferenceManager.GetCountColumnsEdit(layoutKey, _requestContext.UserId);
						
			// Zero is read as "no saved preference". Any nonzero count, even one outside the
			// defaults below, is returned as stored.
			if (columnsCount != 0)
                return columnsCount;
			
            // Fallback when nothing is saved: the listed entities default to a two-column form and
            // every other entity to one. Releases therefore fall back to 1 for every list type.
            switch (entityCode)
            {
                case EntityCode.Tickets:
                case EntityCode.FunctionalSpecs:
                case EntityCode.Tests:
                case EntityCode.TestShells:
                case EntityCode.TestSets:
                case EntityCode.TestSteps:
                case EntityCode.Incidents:
				case EntityCode.ChoiceListItems:				
				case EntityCode.Tasks:
					columnsCount = 2;			
                    break;
                default:				
					columnsCount = 1;
                    break;
            }

            return columnsCount;
        }

        /// <summary>
        /// Builds the fixed history tab: five read-only columns showing when a change happened,
        /// what changed, the old and new values, and who made it. It uses no arguments or
        /// preferences.
        /// </summary>
        private EditorConfigTab GetHistoryTab()
        {
            // The tab name comes from the singular friendly name of Histories, while the notes tab
            // uses the plural of Notes.
            return new EditorConfigTab() { Type = EditorConfigTabTypes.history.ToString(), EntityCode = EntityCode.Histories.ToString(), Name = EntityCodeUtilities.GetUserFriendlyEntityNameSingular(EntityCode.Histories),
                Fields = new List<EditorConfigTabField>(){
                    new EditorConfigTabField() { Type = FieldTypes.Date, Name = "DateCreated", Caption = "Changed on", Width = 180},
                    new EditorConfigTabField() { Type = FieldTypes.String, Name = "Title", Caption = "Description", Width = 700},
                    new EditorConfigTabField() { Type = FieldTypes.LargeString, Name = "OldValue", Caption = "Old Value", Width = 360},
                    new EditorConfigTabField() { Type = FieldTypes.LargeString, Name = "NewValue", Caption = "New Value", Width = 360},
                    new EditorConfigTabField() { Type = FieldTypes.String, Name = "UpdateUser", Caption = "User", Width = 230}
            }};
        }

        /// <summary>
        /// Builds the Used In tab listing entities that reference a test, backed by
        /// TestsRelationshipsView. It offers a single edit action per row.
        /// </summary>
        private EditorConfigTab GetEntitiesLinkedToTestTab()
        {
            // Section is sent as a hidden column, so its value travels with each row without being
            // shown.
            return new EditorConfigTab()
            {
                Type = EditorConfigTabTypes.entitieslinkedtotest.ToString(),
                EntityCode = EntityCode.TestsRelationshipsView.ToString(),
                Name = "Used In",
                Actions = new List<EditorConfigTabAction>(){
                    new EditorConfigTabAction(){ Type = "edit"},
                },
                Fields = new List<EditorConfigTabField>(){
                    new EditorConfigTabField() { Type = FieldTypes.String, Name = "Entity", Caption = "Entity", Width = 180},
                    new EditorConfigTabField() { Type = FieldTypes.String, Name = "Section", Caption = "Section", Width = 180, Hidden=true},
                    new EditorConfigTabField() { Type = FieldTypes.Number, Name = "Id", Caption = "Id", Width = 100 },
                    new EditorConfigTabField() { Type = FieldTypes.String, Name = "Title", Caption = "Title", Width=200 },
                    new EditorConfigTabField() { Type = FieldTypes.String, Name = "StatusCode", Caption = "Status", Width=150 },
                    new EditorConfigTabField() { Type = FieldTypes.String, Name = "FolderName", Caption = "Folder Name", Width=300 },
                    new EditorConfigTabField() { Type = FieldTypes.Boolean, Name = "IsActive", Caption = "Is Active?", Width=230 }
                }
            };
        }


        /// <summary>
        /// Builds the notes tab. Its description field switches between HTML and Memo according to
        /// a department preference, is editable only when canUpdate is true, and is both required
        /// and length-limited.
        /// </summary>
        private EditorConfigTab GetNotesTab(bool canUpdate)
        {
            // Converted to a string here because validation rule values are strings. A department
            // limit of 2000 reaches the client as "2000".
            var descriptionMaxChars = _preferenceManager.GetNoteDescriptionMaxChars(_requestContext.DeptId).ToString();
            // The note field uses the rich text preference for other content, not one specific to
            // notes; when true the field type is HTML, otherwise Memo.
            var richTextEditorEnabledForNotes = _preferenceManager.GetRichTextEditorEnabledForOther(_requestContext.DeptId);

            // CounterColumn names NbrNotes as the count column for this tab. The two validation
            // rules apply to the description field regardless of canUpdate.
            var notesTab = new EditorConfigTab() { Type = EditorConfigTabTypes.notes.ToString(), EntityCode = EntityCode.Notes.ToString(), Name = EntityCodeUtilities.GetUserFriendlyEntityNamePlural(EntityCode.Notes), CounterColumn = "NbrNotes", Fields = new List<EditorConfigTabField>(){
                    new EditorConfigTabField() { Type = FieldTypes.Date, Name = "DateCreated", Caption = "Date Posted", Width = 180},
                    new EditorConfigTabField() { Type = FieldTypes.String, Name = "UpdateUser", Caption = "Updated By", Width = 200 }, 
                    new EditorConfigTabField() { Type = richTextEditorEnabledForNotes ? FieldTypes.HTML : FieldTypes.Memo, Name = "Description", Caption = "Notes", Width = 1400, Editable = canUpdate,
                    ValidationRules = new List<EditorConfigTabFieldValidationRule>(){
                    new EditorConfigTabFieldValidationRule(){ Name = ConfigValidationRules.Required.ToString() },
                    new EditorConfigTabFieldValidationRule(){ Name = ConfigValidationRules.MaxLength.ToString(), Value = descriptionMaxChars },
                }}}};

            return notesTab;
        }
    }
}
