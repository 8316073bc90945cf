/*
 * Builds the listing-page configuration returned to the client for one entity type T, combining
 * the caller's permissions, saved per-user preferences and request overrides. Permissions are read
 * once at the start, then fields, sorting, paging, the filter, groupings, keyword search and
 * inactive flags are resolved, with request values taking priority over stored preferences. Three
 * toolbars (caption, selectors, filterbar) are created first, and later steps find them by their
 * Type string to add or remove items. The result also carries the allowed row actions and the
 * release and folder selectors, which appear only for some entity codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.UI.Config;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Extensions;
using ServiceStack;
using ralbeRio.Service.Entity.Common;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Manager;
using Exception = System.Exception;
using ZALNETIA.Common.Contracts;


namespace ralbeRio.Service.UI
{
    public partial class ConfigService : SecureRequestServiceBase
    {
        /// <summary>
        /// generic config response unified
        /// </summary>
        private ListingConfigResponse GetListingConfigResponse<T>(ListingConfigRequestBase request) where T : class, IEntity
        {
            // The view permission is checked before any preference, field or manager data is
            // loaded.
            _securityProvider.CheckAccess<T>(AccessType.View);

            // All permission flags are read up front, and the rest of the method only consults
            // these locals. Entity-level flags use T; folder flags pass AccessType.Folder as a
            // second argument for the same entity.
            var canAdd = _securityProvider.HasAccess<T>(AccessType.Add);
            var canEdit = _securityProvider.HasAccess<T>(AccessType.Edit);
            var canDel = _securityProvider.HasAccess<T>(AccessType.Delete);

            var canViewFolder = _securityProvider.HasAccess<T>(AccessType.View, AccessType.Folder);
            var canAddFolder = _securityProvider.HasAccess<T>(AccessType.Add, AccessType.Folder);
            var canEditFolder = _securityProvider.HasAccess<T>(AccessType.Edit, AccessType.Folder);
            var canDelFolder = _securityProvider.HasAccess<T>(AccessType.Delete, AccessType.Folder);

            // These flags gate menu entries and actions by fixed entity codes rather than by T, so
            // they are the same whichever listing is built.
            var canManageChoiceLists = _securityProvider.HasAccess(EntityCode.ChoiceList, AccessType.View);
            var canAccessTraceability = _securityProvider
                .HasAccess(EntityCode.EntityPreference, AccessType.View);
            var canAccessCustomFields = _securityProvider.HasAccess(EntityCode.EntityMetadata, AccessType.View);
            var canAccessManageWorkflows = _securityProvider.HasAccess(EntityCode.Workflow, AccessType.View);
            var canManageSchedules = _securityProvider.HasAccess(EntityCode.TestSchedules, AccessType.Edit);
            
            // Run-now and resume rights need SystemAdmin-level view on Test and TestSet
            // respectively; they only take effect below for those two entity codes.
            var canAccessRunNow = _securityProvider.HasAccess<Test>(AccessType.View, AccessType.SystemAdmin);
            var canAccessResumeAutomationRun = _securityProvider.HasAccess<TestSet>(AccessType.View, AccessType.SystemAdmin);
            var canCreateTestSet = _securityProvider.HasAccess<TestSet>(AccessType.Add);
            
            var canManageFields = _securityProvider.HasAccess(EntityCode.FastEdit, AccessType.View);

            // User and department come from the request context, while the project comes from the
            // request body, so the caller can pick any project.
            var accountId = _requestContext.UserId;
            var entityCode = EntityExtension.GetEntityCode<T>();
            var deptId = _requestContext.DeptId;
            var projId = request.ProjectId;

            // ReplaceFolderId works on the fetched field list before mapping, so whatever it
            // changes shows up in the mapped columns; reordering these lines would lose that.
            var fields = GetFields(entityCode, accountId, projId, deptId);
            ReplaceFolderId(fields);
            var listingConfigColumns = _mapper.MapToResponse<ListingConfigColumn, Metadata>(fields)
                .ToList();

            var sortings = GetSorting(entityCode, accountId, projId);
            var pageSize = _preferenceManager.GetPageSize(entityCode, projId, accountId);

            var currProj = _projectManager.Get(projId);
            // An explicit FilterId in the request overrides the stored last filter for this
            // entity, user and project.
            var lastFilterId = request.FilterId ??
                               _preferenceManager.GetLastFilter(entityCode, accountId, projId);

            Filter filter = null;
            // A zero, negative or missing id means no filter, and filter stays null.
            if (lastFilterId > 0)
            {
                var filterEntityCode = entityCode.ToString();
                // A filter is accepted only if it matches the id, the caller's department and the
                // entity code string, and is either global (ProjectId 0) or belongs to the current
                // project; otherwise filter stays null.
                filter = _filterManager.GetCollection(x => x.Id == lastFilterId && x.DeptId == deptId && (x.ProjectId == 0 || x.ProjectId == projId) && x.EntityCode == filterEntityCode).FirstOrDefault();
            }

            // The request always yields exactly three grouping slots, even when their name or
            // value is empty.
            var groupings = new List<GroupingItem>
            {
                new GroupingItem { Name = request.GroupingField1, Value = request.GroupingValue1 },
                new GroupingItem { Name = request.GroupingField2, Value = request.GroupingValue2 },
                new GroupingItem { Name = request.GroupingField3, Value = request.GroupingValue3 }
            };

            // force to get preference, if requests are having empty values
            if (!groupings.Any(x => !string.IsNullOrWhiteSpace(x.Name) && !string.IsNullOrWhiteSpace(x.Value)))
            {
                // The stored preference replaces the request only when no slot has both a
                // non-blank name and a non-blank value; a slot with a name but an empty value
                // still counts as empty.
                groupings = _preferenceManager.GetGrouping(entityCode, accountId, projId).ToList();
            }

            if (groupings.Any())
            {
                //Find array for Replace operations
                var _replaceDictionary = new Dictionary<string, string>();
                // Some entities map a field's internal name to another name used in groupings, and
                // this looks up that map for the current entity code.
                var replaceArr = ReplaceFieldHelper.InformationForReplaceOperationsFromInternalValue.FirstOrDefault(x => x.CodeOfEntity == entityCode);
                
                if (replaceArr != null && replaceArr.FieldsForReplace != null)
                {
                    _replaceDictionary = replaceArr.FieldsForReplace;
                }

                var allFields = _metadataManager.GetProjectFields(entityCode, projId);
                // A grouping is kept only if its Name equals a project field's name after that map
                // is applied (ordinal, case-sensitive). For example, if the map turns field "A"
                // into "B", a grouping named "B" is kept and one named "A" is dropped. Empty
                // request slots drop out here unless a field matches them.
                groupings = groupings.Where(g => allFields.Any(f => string.Equals(g.Name, _replaceDictionary.ContainsKey(f.Name) ? _replaceDictionary[f.Name] : f.Name))).ToList();
            }

            // The project-selector inactive flag is stored per department, while the folder,
            // release and listing flags are stored per project.
            var showInactiveProjects = _preferenceManager.GetProjectsShowInactive(entityCode, accountId, deptId);
            var showInactiveFolders = _preferenceManager.GetFolderShowInactive(entityCode, accountId, projId);
            var showInactiveReleases = _preferenceManager.GetReleasesShowInactive(entityCode, accountId, projId);
            var showInactive = _preferenceManager.GetListingShowInactive(entityCode, accountId, projId);

            var selectorPanelPosition = _preferenceManager.GetSelectorPanelPosition(entityCode, accountId, projId);
            // If either search part in the request is non-blank, both are taken from the request
            // as they are, even if one is empty; otherwise the saved keyword search is used.
            var searchByKeyword = !string.IsNullOrWhiteSpace(request.SearchWhat) || !string.IsNullOrWhiteSpace(request.SearchWhere) ? 
                new SearchByKeyword { SearchWhat = request.SearchWhat, SearchWhere = request.SearchWhere } : _preferenceManager.GetSearchByKeyword(entityCode, accountId, projId);

            // These searchable fields are used only to turn the SearchWhere value into a display
            // caption.
            var editableFields = _serviceHelpers.GetSearchFields(entityCode, projId);

            // Actions starts as an empty list so that AddRange below always has a list to append
            // to.
            var config = new ListingConfigResponse
            {
                Type = "basiclisting",
                EntityCode = entityCode.ToString(),
                EntityName = entityCode.GetUserFriendlyEntityNamePlural(),
                SelectorsPanelPosition = selectorPanelPosition,
                ShowInactive = showInactive,
                Actions = new List<ListingConfigAction>()
            };

            // Later code looks up these toolbars by Type ("caption", "selectors"), so renaming
            // these strings would silently skip the later additions and removals.
            var toolbars = new List<ListingConfigToolbar>
            {
                new ListingConfigToolbar
                {
                    Type = "caption",
                    Items = new List<ListingConfigToolbarItem>
                    {
                        new ListingConfigToolbarItem
                        {
                            Type = "listingtitle",
                            Position = "left",
                        },
                    },
                },
                new ListingConfigToolbar
                {
                    Type = "selectors",
                    Items = new List<ListingConfigToolbarItem>
                    {
                        new ListingConfigToolbarItem
                        {
                            Type = "projectselector",
                            ShowInactive = showInactiveProjects,
                            Position = "left",
                            Config = new List<ListingConfigToolbarItemConfig>
                            {
                                new ListingConfigToolbarItemConfig
                                {
                                    // When the project is not found, the selector shows "unknown"
                                    // with value "0" instead of failing.
                                    Name = "ProjectId",
                                    Caption = _unicodeHelper.Decode(currProj?.ProjName?.ConvertHtmlCodes()) ?? "unknown",
                                    Value = currProj?.Id.ToString() ?? "0"
                                }
                            }
                        },
                        new ListingConfigToolbarItem
                        {
                            Type = "groupbyselector",
                            Position = "left",
                            Config = _mapper.MapToResponse<ListingConfigToolbarItemConfig, GroupingItem>(groupings).ToList()
                        },
                        new ListingConfigToolbarItem
                        {
                            Type = "recentitemselector",
                            Position = "right"
                        }
                    }
                },
                new ListingConfigToolbar
                {
                    Type = "filterbar",
                    Items = new List<ListingConfigToolbarItem>
                    {
                        new ListingConfigToolbarItem
                        {
                            Type = "filterselector",
                            Position = "wholeline",
                            Config = new List<ListingConfigToolbarItemConfig>
                            {
                                new ListingConfigToolbarItemConfig
                                {
                                    Name = "FilterId",
                                    Caption = _unicodeHelper.Decode(filter?.Title?.ConvertHtmlCodes()) ?? "(No Filter)",
                                    Value = filter == null ? "0" : lastFilterId.ToString()
                                },
                                new ListingConfigToolbarItemConfig
                                {
                                    Name = "SearchWhat",
                                    Caption = "",
                                    Value = searchByKeyword?.SearchWhat ?? string.Empty
                                },
                                new ListingConfigToolbarItemConfig
                                {
                                    Name = "SearchWhere",
                                    Caption = (editableFields.FirstOrDefault(x => x.Name == searchByKeyword?.SearchWhere)?.Caption) ?? "All (excluding Notes)",
                                    Value = searchByKeyword?.SearchWhere ?? "AllFields"
                                }, 
                            }
                        }
                    }
                }
            };

            config.ToolBars = toolbars;

            config.Columns = listingConfigColumns;
            // Sorting and columns go straight from the preference and metadata lookups into the
            // response, with no permission filtering here.
            config.Sorting = sortings.ToList();
            config.Paging = new ListingConfigPaging()
            {
                PageSize = pageSize
            };

            // The caption toolbar was built just above, so this lookup finds it and toolbar is
            // used without a null check.
            var toolbar = config.ToolBars.Find(x => x.Type == "caption");

            // The menu item comes with all of its entries, and each entry the caller lacks
            // permission for is then removed by its Name.
            var managechoicelistsAction = GetListingAction(entityCode, canAdd);
            if (!canManageChoiceLists)
            {
                managechoicelistsAction.Config.RemoveAll(x => x.Name == "managechoicelists");
            }

            if (!canAccessTraceability)
            {
                managechoicelistsAction.Config.RemoveAll(x => x.Name == "traceability");
            }

            if (!canAccessCustomFields)
            {
                managechoicelistsAction.Config.RemoveAll(x => x.Name == "managecustomfields");
            }

            if (!canAccessManageWorkflows)
            {
                managechoicelistsAction.Config.RemoveAll(x => x.Name == "manageworkflows");
            }

            if (!canManageFields)
            {
                managechoicelistsAction.Config.RemoveAll(x => x.Name == "fastedit");
            }

            // check for duplicates
            var validConfig = new List<ListingConfigToolbarItemConfig>();

            // Each entry is compared only with the last one kept, so only adjacent duplicates are
            // removed. For names a, a, b, a the result is a, b, a.
            foreach (var toolbarConfig in managechoicelistsAction.Config)
            {
                if (validConfig.LastOrDefault()?.Name != toolbarConfig.Name)
                {
                    validConfig.Add(toolbarConfig);
                }
            }

            managechoicelistsAction.Config = validConfig;

            toolbar.Items.Add(managechoicelistsAction);

            // Row actions start as the full list for the entity and are pruned by Type according
            // to the add, edit and delete flags.
            var listingConfigActions = GetListingConfigAction(entityCode);

            if (!canEdit)
            {
                listingConfigActions.RemoveAll(x => x.Type == "editaction");
            }

            if (!canAdd)
            {
                listingConfigActions.RemoveAll(x => x.Type == "addaction");
            }

            if (!canDel)
            {
                listingConfigActions.RemoveAll(x => x.Type == "deleteaction");
            }

            // For tests, run-now and resume both depend on the Test SystemAdmin flag; for test
            // sets the same two actions depend on the TestSet flag instead.
            if (entityCode == EntityCode.Test && !canAccessRunNow)
            {
                listingConfigActions.RemoveAll(x => x.Type == "runnowaction" || x.Type == "resumerunaction");
            }

            if (entityCode == EntityCode.TestSet && !canAccessResumeAutomationRun)
            {
                listingConfigActions.RemoveAll(x => x.Type == "runnowaction" || x.Type == "resumerunaction");
            }

            // For schedules, the field-management action depends on the schedule edit right, not
            // on the FastEdit right used for the menu entry.
            if (entityCode == EntityCode.TestSchedules && !canManageSchedules)
            {
                listingConfigActions.RemoveAll(x => x.Type == "managefieldsaction");
            }
            
            config.Actions.AddRange(listingConfigActions);

            // Projects and test agents get no "addnew" button even when the caller can add.
            if (canAdd && entityCode != EntityCode.Project && entityCode != EntityCode.TestAgent)
            {
                toolbar.Items.Add(new ListingConfigToolbarItem { Type = "addnew", Position = "left" });
            }
            
            // Test listings get extra buttons: create test set, which needs add rights on TestSet,
            // and new exploratory test, which needs add rights on Test.
            if (entityCode == EntityCode.Test)
            {
                if (canCreateTestSet)
                {
                    toolbar.Items.Add(new ListingConfigToolbarItem { Type = "createtestset", Position = "left" });
                }

                if (canAdd)
                {
                    toolbar.Items.Add(new ListingConfigToolbarItem { Type = "newexploratorytest", Position = "left" });
                }
            }

            if (entityCode == EntityCode.TestAgent)
            {
                toolbar.Items.Add(new ListingConfigToolbarItem { Type = "downloadtestagent", Position = "left" });
            }

            // The release selector is left off for these entity codes and also needs view rights
            // on Release.
            if (entityCode != EntityCode.Task && entityCode != EntityCode.QAReq && entityCode != EntityCode.Release && entityCode != EntityCode.TestAgent && 
                entityCode != EntityCode.Config && entityCode != EntityCode.TestSchedules)
            {
                if (_securityProvider.HasAccess<Release>(AccessType.View))
                {
                    // A request ReleaseId overrides the stored last release; release is loaded by
                    // id alone and stays null for ids of zero or below.
                    var lastReleaseId = request.ReleaseId ??
                                        _preferenceManager.GetLastRelease(entityCode, accountId, projId);
                    Release release = null;
                    if (lastReleaseId > 0)
                    {
                        release = _releaseManager.GetCollection(x => x.Id == lastReleaseId).FirstOrDefault();
                    }

                    var selectorsToolbar = config.ToolBars.Find(x => x.Type == "selectors");

                    if (selectorsToolbar != null)
                    {
                        // The name is "Folder/Release" when the release has a folder name,
                        // otherwise just the full release name; for example folder "R1" and
                        // release "Sprint 2" give "R1/Sprint 2". It is null when no release was
                        // found.
                        var releaseName = release?.FullReleaseName != null
                            ? $"{(release.FolderName != null ? $"{release.FolderName}/" : null)}{release.FullReleaseName}"
                            : null;
                        selectorsToolbar.Items.Add(new ListingConfigToolbarItem
                        {
                            Type = "releaseselector",
                            Position = "left",
                            ShowInactive = showInactiveReleases,
                            Config = new List<ListingConfigToolbarItemConfig>
                            {
                                new ListingConfigToolbarItemConfig
                                {
                                    Name = "ReleaseId",
                                    Caption = releaseName == null ? (lastReleaseId == -1 ? "(No Releases)" : "(All Releases)") : _unicodeHelper.Decode(releaseName),
                                    Value = release != null ? release.Id.ToString() : lastReleaseId > 0 ? "0" : lastReleaseId <= -1 ? "-1" : "0"
                                }
                            }
                        });
                    }
                }
            }

            // The folder selector is added for every entity except Project, as long as the caller
            // can view folders.
            if (entityCode != EntityCode.Project && canViewFolder)
            {
                var lastFolderId = request.FolderId ??
                                   _preferenceManager.GetLastFolder(entityCode, accountId, projId);

                var folderConfigCollections = new List<ListingConfigToolbarItemConfig>();
                // The list is filled starting at the selected folder and moving up through its
                // parents, and is reversed at the end.
                if (lastFolderId > 0)
                {
                    var currentFolder = _folderManager.GetCollection(x => x.Id == lastFolderId).FirstOrDefault();
                    if (currentFolder != null)
                    {
                        var currentName = currentFolder.FullFolderName;
                        folderConfigCollections.Add(new ListingConfigToolbarItemConfig { Name = "FolderId", Caption = _unicodeHelper.Decode(currentFolder.FolderName), Value = currentFolder.Id.ToString(), IsActive = currentFolder.IsActive });
                        // Ancestor paths are derived by trimming the full name at each last '/'.
                        // For "A/B/C" this gives "A/B" and then "A", which are fetched in one
                        // query below.
                        int lastSeparator = currentName.LastIndexOf('/');
                        List<string> arrayParents = null;
                        while (lastSeparator != -1)
                        {
                            if (arrayParents == null)
                            {
                                arrayParents = new List<string>();
                            }
                            currentName = currentName.Substring(0, lastSeparator);
                            arrayParents.Add(currentName);
                            lastSeparator = currentName.LastIndexOf('/');
                        }
                        if (arrayParents != null)
                        {
                            var arrParentNames = arrayParents.ToArray();
                            var filteredParents =
                                _folderManager.GetCollection(x => arrParentNames.Contains(x.FullFolderName))
                                    .ToList();
                            // The walk follows ParentId through the fetched ancestors until it
                            // reaches a root (ParentId 0) or a parent that is not in the fetched
                            // set, adding one entry per level.
                            while (currentFolder.ParentId != 0)
                            {
                                currentFolder = filteredParents
                                    .FirstOrDefault(x => x.Id == currentFolder.ParentId);
                                if (currentFolder == null)
                                {
                                    break;
                                }

                                folderConfigCollections.Add(new ListingConfigToolbarItemConfig { Name = "FolderId", Caption = _unicodeHelper.Decode(currentFolder.FolderName), Value = currentFolder.Id.ToString(), IsActive = currentFolder.IsActive });
                            }
                        }
                    }
                }

                // The "(All Folders)" entry is always added, even when no folder is selected or
                // the selected folder is not found.
                folderConfigCollections.Add(new ListingConfigToolbarItemConfig { Name = "FolderId", Caption = "(All Folders)", Value = "0" });
                if (folderConfigCollections.Count > 1)
                {
                    // Reversing puts the list in root-first order. For folder C under B under A
                    // the order is (All Folders), A, B, C, and each caption is the folder's own
                    // name, not its full path.
                    folderConfigCollections.Reverse();
                }

                var selectorsToolbar = config.ToolBars.Find(x => x.Type == "selectors");

                if (selectorsToolbar != null)
                {
                    // The selector carries the folder add, edit and delete rights so the client
                    // can show or hide folder management.
                    selectorsToolbar.Items.Add(new ListingConfigToolbarItem
                    {
                        Type = "folderselector",
                        Position = "left",
                        ShowInactive = showInactiveFolders,
                        Actions = new ConfigEntityAllowedActions
                        {
                            Add = canAddFolder,
                            Edit = canEditFolder,
                            Del = canDelFolder
                        },
                        Config = folderConfigCollections
                    });
                }
            }

            // Schedules never get the group-by selector; removal happens after everything has been
            // added.
            if (entityCode == EntityCode.TestSchedules)
            {
                var selectorsToolbar = config.ToolBars.Find(x => x.Type == "selectors");

                // List.Remove with a null argument, when no item of that Type exists, simply
                // returns false.
                selectorsToolbar?.Items.Remove(
                    selectorsToolbar.Items.Find(x => x.Type == "groupbyselector"));
            }

            // Projects and schedules drop the recent-item selector that was added to every listing
            // when the toolbars were built.
            if (entityCode == EntityCode.Project || entityCode == EntityCode.TestSchedules)
            {
                var selectorsToolbar = config.ToolBars.Find(x => x.Type == "selectors");

                selectorsToolbar?.Items.Remove(
                    selectorsToolbar.Items.Find(x => x.Type == "recentitemselector"));
            }
            // The caller receives the config with the permission-filtered actions and the toolbars
            // as adjusted for this entity code.
            return config;
        }
    }
}
