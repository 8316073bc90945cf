/*
 * Builds the settings a client needs to draw a "fastedit" listing screen: the bulk actions the
 * user may run, toolbars with project, grouping, filter, and sometimes release and folder
 * selectors, plus columns, sorting and page size. One generic method handles ordinary entity
 * types. A second handles list-manager lists, keyed by the list's type code instead of an entity
 * code. Both run a view-access check first, read the user's saved preferences for that entity or
 * list type in the given project, and rename the FolderId column through the shared helper before
 * mapping fields to columns. The user, department and allowed projects come from the request
 * context.
 */
using Funq;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.UI.Config.FastEdit;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.ServiceInterface.ServiceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Linq.Expressions;
using ralbeRio.Service.Entity.UI.Config;

namespace ralbeRio.Service.UI
{
    public partial class ConfigService : SecureRequestServiceBase
    {
        /// <summary>
        /// Builds the fast-edit configuration for entity type T in project projId. The access flags
        /// read at the top decide which actions are offered. The release and folder selectors are
        /// appended to the "selectors" toolbar only after the main response object exists.
        /// </summary>
        private FastEditConfigResponse GetFastEditConfigResponse<T>(int projId)
            where T : class, IEntity
        {
            // The view check runs before any data is read. The HasAccess results that follow only
            // shape which actions and selectors appear.
            _securityProvider.CheckAccess<T>(AccessType.ViewProject);
            var hasClone = _securityProvider.HasAccess<T>(AccessType.Add);
            var hasUpdate = _securityProvider.HasAccess<T>(AccessType.Update);
            var hasDelete = _securityProvider.HasAccess<T>(AccessType.Delete);
            // Move-related permission is asked with both ViewProject and Move. This one flag gates
            // the "move" and "copy" actions and the folder selector further down.
            var hasMove = _securityProvider.HasAccess<T>(AccessType.ViewProject, AccessType.Move);

            var userId = _requestContext.UserId;
            var entityCode = EntityExtension.GetEntityCode<T>();
            var fields = GetFields(entityCode, userId, projId, _requestContext.DeptId);
            // Renames the FolderId field object in place, so the column mapped next is reported as
            // FolderName.
            ReplaceFolderId(fields);
            
            var columnsRes = _mapper.MapToResponse<ListingConfigColumn, Metadata>(fields).ToList();
            var sorting = GetSorting(entityCode, userId, projId);
            var pageSize = _preferenceManager.GetPageSize(entityCode, projId, userId);

            var project = _projectManager.Get(projId);
            // The saved filter is looked up only for a positive id. Zero or a negative id leaves
            // lastFilter null, and so does a positive id that no longer matches a filter; the
            // filter selector then shows "(No Filter)" with value "0".
            var lastFilterId = _preferenceManager.GetLastFilter(entityCode, userId, projId);
            Filter lastFilter = null;
            if (lastFilterId > 0)
            {
                lastFilter = _filterManager.GetCollection(x => x.Id == lastFilterId).FirstOrDefault();
            }

            // Saved grouping entries are kept only if they still match a field of the project.
            // This stops a grouping on a removed or renamed field from reaching the client.
            var groupingItems = _preferenceManager.GetGrouping(entityCode, userId, projId).ToList();
            if (groupingItems.Any())
            {
                // Starts with an empty dictionary so the lookup below works for entity codes that
                // have no replacement entry.
                Dictionary<string, string> _replaceDictionary = new Dictionary<string, string>();
                var replaceInfo = ReplaceFieldHelper.InformationForReplaceOperationsFromInternalValue.FirstOrDefault(x => x.CodeOfEntity == entityCode);
                if(replaceInfo != null && replaceInfo.FieldsForReplace != null)
                {
                    _replaceDictionary = replaceInfo.FieldsForReplace;
                }

                var allFields = _metadataManager.GetProjectFields(entityCode, projId);
                // Each project field name is first translated through the replacement dictionary
                // and then compared to the saved grouping name with a case-sensitive ordinal
                // match. For example, if the dictionary maps field "A" to "B", a saved grouping
                // named "B" is kept and one named "A" is dropped.
                groupingItems = groupingItems.Where(g => allFields.Any(f => string.Equals(g.Name, _replaceDictionary.ContainsKey(f.Name) ? _replaceDictionary[f.Name] : f.Name))).ToList();
            }

            // These preference reads are independent of each other. The project-inactive flag is
            // scoped by department, while the other flags are scoped by project.
            var showProjInactive = _preferenceManager.GetProjectsShowInactive(entityCode, userId, _requestContext.DeptId);
            var showFolderInactive = _preferenceManager.GetFolderShowInactive(entityCode, userId, projId);
            var showReleaseInactive = _preferenceManager.GetReleasesShowInactive(entityCode, userId, projId);
            var showListingInactive = _preferenceManager.GetListingShowInactive(entityCode, userId, projId);
            var searchByKeyword = _preferenceManager.GetSearchByKeyword(entityCode, userId, projId);
            var searchFields = _serviceHelpers.GetSearchFields(entityCode, projId);

            // Actions appear in the order they are added. Each one needs its permission flag and
            // must not be excluded for the current entity code.
            var actions = new List<FastEditConfigAction>();
            // Plain "update" is offered for every entity except Credential. "updatephrase" below
            // is also withheld for ProjCustomizedSchema.
            if (hasUpdate && entityCode != EntityCode.Credential)
            {
                actions.Add(new FastEditConfigAction { Type = "update" });
            }
            if (hasUpdate && entityCode != EntityCode.Credential && entityCode != EntityCode.ProjCustomizedSchema)
            {
                actions.Add(new FastEditConfigAction { Type = "updatephrase" });
            }
            // Cloning needs Add permission and is never offered for Credential, TestLab or
            // DataConnector.
            if (hasClone && entityCode != EntityCode.Credential && entityCode != EntityCode.TestLab && entityCode != EntityCode.DataConnector)
            {
                actions.Add(new FastEditConfigAction { Type = "clone" });
            }
            if (hasDelete && entityCode != EntityCode.DataConnector && entityCode != EntityCode.TestLab)
            {
                actions.Add(new FastEditConfigAction { Type = "delete" });
            }

            // Cross-project copy and move are offered only when the user is allowed into more than
            // one project. "copytoproject" checks no permission flag here. "movetoproject" also
            // needs Delete and is withheld for TestResourceFile.
            if (_requestContext.AllowedProjects.Length > 1)
            {
                if (entityCode != EntityCode.Dept && entityCode != EntityCode.Credential && entityCode != EntityCode.TestLab && entityCode != EntityCode.DataConnector && entityCode != EntityCode.ProjCustomizedSchema)
                {
                    actions.Add(new FastEditConfigAction { Type = "copytoproject" });
                    if (hasDelete)
                    {
                        if (entityCode != EntityCode.TestResourceFile)
                        {
                            actions.Add(new FastEditConfigAction { Type = "movetoproject" });
                        }
                    }
                }


            }

            // In-folder "move" needs both the move permission and Update. "copy" needs the move
            // permission and Add, and is withheld for DataConnector and StarredItem.
            if (hasMove)
            {
                if (hasUpdate)
                {
                    actions.Add(new FastEditConfigAction { Type = "move" });
                }

                if (hasClone && entityCode != EntityCode.DataConnector && entityCode != EntityCode.StarredItem)
                {
                    actions.Add(new FastEditConfigAction { Type = "copy" });
                }
            }

            // The response starts with the project and group-by selectors and the filter bar. The
            // release and folder selectors are added later only when their conditions hold.
            var _responseDTO = new FastEditConfigResponse
            {
                Type = "fastedit",
                EntityCode = entityCode.ToString(),
                EntityName = EntityCodeUtilities.GetUserFriendlyEntityNamePlural(entityCode),
                ShowInactive = showListingInactive,
                Actions = actions,
                ToolBars = new List<ListingConfigToolbar>
                {
                    new ListingConfigToolbar {
                         Type = "selectors",
                         Items = new List<ListingConfigToolbarItem>
                         {
                             new ListingConfigToolbarItem
                             {
                                 Type = "projectselector",
                                 ShowInactive = showProjInactive,
                                 Position = "left",
                                 Config = new List<ListingConfigToolbarItemConfig>
                                 {
                                     new ListingConfigToolbarItemConfig
                                     {
                                         // If the project is not found, or the decoded name is
                                         // null, the caption falls back to "unknown" and the value
                                         // to "0".
                                         Name = "ProjectId",
                                         Caption = _unicodeHelper.Decode(project?.ProjName) ?? "unknown",
                                         Value = project?.Id.ToString() ?? "0",
                                     },
                                 },
                             },
                            new ListingConfigToolbarItem
                             {
                                 Type = "groupbyselector",
                                 Position = "left",
                                 Config = _mapper.MapToResponse<ListingConfigToolbarItemConfig, GroupingItem>(groupingItems).ToList()
                             },
                         },
                     },
                    new ListingConfigToolbar
                    {
                        Type = "filterbar",
                        Items = new List<ListingConfigToolbarItem>
                        {
                            new ListingConfigToolbarItem
                            {
                                // The filter bar carries three name/value pairs: the saved filter,
                                // the saved search text (empty when none is saved) and the saved
                                // search scope. When no scope is saved, the scope defaults to
                                // "AllFields" with the caption "All (excluding Notes)". A saved
                                // scope whose field is not among the search fields keeps its value
                                // but gets the default caption.
                                Type = "filterselector",
                                Position = "wholeline",
                                Config = new List<ListingConfigToolbarItemConfig>
                                {
                                    new ListingConfigToolbarItemConfig
                                    {
                                        // The value echoes the stored id only when the filter was
                                        // actually found. Otherwise it is "0", so the caption and
                                        // value always agree.
                                        Name = "FilterId",
                                        Caption = _unicodeHelper.Decode(lastFilter?.Title) ?? "(No Filter)",
                                        Value = lastFilter == null ? "0" : lastFilterId.ToString(),
                                    },
                                    new ListingConfigToolbarItemConfig
                                    {
                                        Name = "SearchWhat",
                                        Caption = "",
                                        Value = searchByKeyword?.SearchWhat ?? string.Empty,
                                    },
                                    new ListingConfigToolbarItemConfig
                                    {
                                        Name = "SearchWhere",
                                        Caption = searchFields.FirstOrDefault(x => x.Name == searchByKeyword?.SearchWhere)?.Caption ?? "All (excluding Notes)",
                                        Value = searchByKeyword?.SearchWhere ?? "AllFields",
                                    },
                                },

                            },
                        },

                    },
                },
                Columns = columnsRes,
                Sorting = sorting.ToList(),
                Paging = new ListingConfigPaging
                {
                    PageSize = pageSize,
                },
            };

           

            // The release selector is added only for entities other than StarredItem,
            // ProjCustomizedSchema, TestLab and DataConnector, and only if the user may view
            // releases.
            if (entityCode != EntityCode.StarredItem && entityCode != EntityCode.ProjCustomizedSchema && entityCode != EntityCode.TestLab && entityCode != EntityCode.DataConnector && _securityProvider.HasAccess<Release>(AccessType.ViewProject))
            {
                var lastReleaseId = _preferenceManager.GetLastRelease(entityCode, userId, projId);
                Release lastRelease = null;
                if (lastReleaseId > 0)
                {
                    lastRelease = _releaseManager.GetCollection(x => x.Id == lastReleaseId).FirstOrDefault();
                }

                // The "selectors" toolbar is always built above, so this lookup finds it. The null
                // check only guards the append.
                var selectorsItem = _responseDTO.ToolBars.Find(x => x.Type == "selectors");
                if (selectorsItem != null)
                {
                    // The caption path joins the folder and release names. Folder "R1" with
                    // release "Sprint 3" gives "R1/Sprint 3". A null folder gives just "Sprint 3".
                    // A missing release or null release name gives null.
                    string releaseFullName = lastRelease?.FullReleaseName != null ? (lastRelease.FolderName == null ? null : lastRelease.FolderName + "/") + lastRelease.FullReleaseName : null;
                    selectorsItem.Items.Add(
                    new ListingConfigToolbarItem
                    {
                        Type = "releaseselector",
                        Position = "left",
                        ShowInactive = showReleaseInactive,
                        Config = new List<ListingConfigToolbarItemConfig>
                                    {
                                        new ListingConfigToolbarItemConfig
                                        {
                                            // Traced cases: id -1 gives caption "(No Releases)"
                                            // and value "-1". Id 0 gives "(All Releases)" and "0".
                                            // A positive id with no matching release gives "(All
                                            // Releases)" and "0". An id below -1 gives caption
                                            // "(All Releases)" with value "-1".
                                            Name = "ReleaseId",
                                            Caption = releaseFullName != null ? _unicodeHelper.Decode(releaseFullName) : (lastReleaseId == -1 ? "(No Releases)" : "(All Releases)"),
                                            Value = lastRelease?.Id.ToString() ?? ((lastReleaseId > 0) ? "0" : ((lastReleaseId <= -1) ? "-1" : "0")),
                                        },
                                    },
                    });
                }

            }
            // The folder selector needs the move permission and is never shown for Credential. Its
            // add, edit and delete actions are all switched off, so it only selects.
            if (entityCode != EntityCode.Credential && hasMove)
            {
                // As with filters, only a positive saved id is looked up. An unknown folder falls
                // back to "(All Folders)" with value "0".
                var lastFolderId = _preferenceManager.GetLastFolder(entityCode, userId, projId);
                Folder lastFolder = null;
                if (lastFolderId > 0)
                {
                    lastFolder = _folderManager.GetCollection(x => x.Id == lastFolderId).FirstOrDefault();
                }
                var selectorsItem = _responseDTO.ToolBars.Find(x => x.Type == "selectors");
                if (selectorsItem != null)
                {
                    selectorsItem.Items.Add(
                    new ListingConfigToolbarItem
                    {
                        Type = "folderselector",
                        Position = "left",
                        ShowInactive = showFolderInactive,
                        Actions = new ConfigEntityAllowedActions
                        {
                            Add = false,
                            Edit = false,
                            Del = false,
                        },
                        Config = new List<ListingConfigToolbarItemConfig>
                        {
                            new ListingConfigToolbarItemConfig
                            {
                                // IsActive stays null when no folder is selected and otherwise
                                // carries the folder's own active flag.
                                Name = "FolderId",
                                Caption = (lastFolder?.FullFolderName == null ? "(All Folders)" : _unicodeHelper.Decode(lastFolder.FullFolderName)),
                                Value = lastFolder == null ?  "0" : lastFolderId.ToString(),
                                IsActive = lastFolder?.IsActive,
                            },
                        }
                    });
                }
            }

            // Returns the same object that the release and folder steps appended to.
            return _responseDTO;
        }

        /// <summary>
        /// List-manager counterpart of the generic builder. Permissions, preferences, sorting and
        /// search fields are keyed by the list's type code, and the response reports the
        /// ListManagerEntity code. It has no release or folder selector, no cross-project or
        /// in-folder move/copy actions, and no response-level ShowInactive.
        /// </summary>
        private FastEditConfigResponse GetFastEditConfigResponseForList(int projId, int listManagerId)
        {
            _securityProvider.CheckAccess<List>(AccessType.ViewProject);

            // The list record supplies ListTypeCode for the permission and preference calls. Its
            // Id is used only to fetch the user's saved fields.
            var list = _listManagerEntityManager.Get(listManagerId); 
            
            var canAdd = _securityProvider.HasAccessForLists(list.ListTypeCode, AccessType.Add);
            var hasUpdate = _securityProvider.HasAccessForLists(list.ListTypeCode, AccessType.Update);
            var hasDelete = _securityProvider.HasAccessForLists(list.ListTypeCode, AccessType.Delete);

            var userId = _requestContext.UserId;

            var fields = _metadataManager.GetUserSavedFieldsForLists(list.Id, list.ListTypeCode, userId, projId, _requestContext.DeptId, true).ToList();
            // Internal field names are translated first. The FolderId rename that follows
            // therefore sees the translated names and only acts if a field is still called
            // FolderId.
            ReplaceFieldHelper.ReplaceInternalValueOfFieldName(EntityCode.ListManagerEntity, fields, false);
            ReplaceFolderId(fields);

            var columnsRes = _mapper.MapToResponse<ListingConfigColumn, Metadata>(fields).ToList();
            var sorting = GetSortingForList(list.ListTypeCode, userId, projId);
            // Page size is stored per ListManagerEntity, not per list type, so every list type in
            // a project shares one page size for the user.
            var pageSize = _preferenceManager.GetPageSize(EntityCode.ListManagerEntity, projId, userId);

            var project = _projectManager.Get(projId);
           
            // A saved filter is resolved the same way as in the generic method: only a positive id
            // is looked up, and a missing filter falls back to "(No Filter)" with value "0".
            var lastFilterId = _preferenceManager.GetLastFilterForList(list.ListTypeCode, userId, projId);
            Filter lastFilter = null;
            if (lastFilterId > 0)
            {
                lastFilter = _filterManager.GetCollection(x => x.Id == lastFilterId).FirstOrDefault();
            }

            // Saved grouping is filtered against the list type's project fields using the
            // ListManagerEntity replacement dictionary, with the same case-sensitive match as the
            // generic method.
            var groupingItems = _preferenceManager.GetGroupingForList(list.ListTypeCode, userId, projId).ToList();
            if (groupingItems.Any())
            {
                Dictionary<string, string> _replaceDictionary = new Dictionary<string, string>();
                var replaceInfo = ReplaceFieldHelper.InformationForReplaceOperationsFromInternalValue.FirstOrDefault(x => x.CodeOfEntity == EntityCode.ListManagerEntity);
                if (replaceInfo?.FieldsForReplace != null)
                {
                    _replaceDictionary = replaceInfo.FieldsForReplace;
                }

                var allFields = _metadataManager.GetProjectFieldsForList(projId, list.ListTypeCode);
                groupingItems = groupingItems.Where(g => allFields.Any(f => string.Equals(g.Name, _replaceDictionary.ContainsKey(f.Name) ? _replaceDictionary[f.Name] : f.Name))).ToList();
            }

            // Only the project-inactive flag is read here. The list response has no folder,
            // release or listing inactive settings.
            var showProjInactive = _preferenceManager.GetProjectsShowInactiveForList(list.ListTypeCode, userId, _requestContext.DeptId);
            var searchByKeyword = _preferenceManager.GetSearchByKeywordForList(list.ListTypeCode, userId, projId);
            var searchFields = _serviceHelpers.GetSearchFieldsForLists(projId, list.ListTypeCode);

            var actions = new List<FastEditConfigAction>();
            // Update permission unlocks both "update" and "updatephrase" together, with no
            // per-type exclusions.
            if (hasUpdate)
            {
                actions.Add(new FastEditConfigAction { Type = "update" });
                actions.Add(new FastEditConfigAction { Type = "updatephrase" });
            }
            if (canAdd)
            {
                actions.Add(new FastEditConfigAction { Type = "clone" });
            }

            if (hasDelete)
            {
                actions.Add(new FastEditConfigAction { Type = "delete" });
            }
            
            // The toolbar layout matches the generic method's base layout, with project, group-by
            // and filter bar. ListTypeCode is included so the client can tell lists of different
            // types apart.
            var _responseDTO = new FastEditConfigResponse
            {
                Type = "fastedit",
                EntityCode = EntityCode.ListManagerEntity.ToString(),
                EntityName = EntityCodeUtilities.GetUserFriendlyEntityNamePlural(EntityCode.ListManagerEntity),
                ListTypeCode = list.ListTypeCode,
                Actions = actions,
                ToolBars = new List<ListingConfigToolbar>
                {
                    new ListingConfigToolbar {
                         Type = "selectors",
                         Items = new List<ListingConfigToolbarItem>
                         {
                             new ListingConfigToolbarItem
                             {
                                 Type = "projectselector",
                                 ShowInactive = showProjInactive,
                                 Position = "left",
                                 Config = new List<ListingConfigToolbarItemConfig>
                                 {
                                     new ListingConfigToolbarItemConfig
                                     {
                                         // An unknown project falls back to caption "unknown" and
                                         // value "0", as in the generic method.
                                         Name = "ProjectId",
                                         Caption = _unicodeHelper.Decode(project?.ProjName) ?? "unknown",
                                         Value = project?.Id.ToString() ?? "0",
                                     },
                                 },
                             },
                            new ListingConfigToolbarItem
                             {
                                 Type = "groupbyselector",
                                 Position = "left",
                                 Config = _mapper.MapToResponse<ListingConfigToolbarItemConfig, GroupingItem>(groupingItems).ToList()
                             },
                         },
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
                                        // The value is the stored id only when the filter record
                                        // was found; otherwise it is "0".
                                        Name = "FilterId",
                                        Caption = _unicodeHelper.Decode(lastFilter?.Title) ?? "(No Filter)",
                                        Value = lastFilter == null ? "0" : lastFilterId.ToString(),
                                    },
                                    new ListingConfigToolbarItemConfig
                                    {
                                        Name = "SearchWhat",
                                        Caption = "",
                                        Value = searchByKeyword?.SearchWhat ?? string.Empty,
                                    },
                                    new ListingConfigToolbarItemConfig
                                    {
                                        Name = "SearchWhere",
                                        Caption = searchFields.FirstOrDefault(x => x.Name == searchByKeyword?.SearchWhere)?.Caption ?? "All (excluding Notes)",
                                        Value = searchByKeyword?.SearchWhere ?? "AllFields",
                                    },
                                },

                            },
                        },

                    },
                },
                Columns = columnsRes,
                Sorting = sorting.ToList(),
                Paging = new ListingConfigPaging
                {
                    PageSize = pageSize,
                },
            };

            // Nothing is appended after construction, so the response is returned as built.
            return _responseDTO;
        }
        /// <summary>
        /// Renames only the first metadata entry named exactly "FolderId" (case-sensitive) to
        /// "FolderName". It changes that object in place rather than returning anything, so the
        /// caller's field collection reflects the new name. If no such field exists, nothing
        /// changes.
        /// </summary>
        private void ReplaceFolderId(IEnumerable<Metadata> fields)
        {
            var FolderIdField = fields.FirstOrDefault(x => x.Name == "FolderId");
            if (FolderIdField != null)
            {
                FolderIdField.Name = "FolderName";
            }
        }
    }
}
