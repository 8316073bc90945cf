/*
 * Builds the listing-screen configuration for a list. It first resolves a list manager entity,
 * using the explicit id, then the user's last selected list, then the first one available. It then
 * stores that entity's type code and caption in the shared request context, where the permission
 * checks read them. Next it gathers columns, sorting, paging, filter, grouping and keyword-search
 * state, from the request where given and otherwise from saved preferences. Finally it builds a
 * fixed set of toolbars and prunes or appends actions according to the permissions and enabled
 * behaviors computed earlier.
 */
namespace ralbeRio.Service.UI {
#region
	using ralbeRio.Service.Entity;
	using ralbeRio.Service.Entity.Common;
	using System.Collections.Generic;
	using System.Linq;
	using ServiceStack.ServiceInterface;
	using ralbeRio.Service.Entity.UI.Config;
	using ZALNETIA.Common.Exceptions;
	using ZALNETIA.Common.Domain;
	using ZALNETIA.Core.Contracts.Manager;
	using ZALNETIA.Common.Constants;
	using ralbeRio.Service.Contracts;
	using ZALNETIA.Common.Security;
	using ZALNETIA.Common.Extensions;
	using System;
	using ZALNETIA.Core.Contracts.Business;
	using ZALNETIA.Common.Contracts;

	#endregion

	public partial class ConfigService : SecureRequestServiceBase {
		/// <summary>
		/// A chosenListManagerId of zero or less means no explicit choice, so the user's saved
		/// last-selected list is used instead.
		/// </summary>
		private ListingConfigResponse GetListingConfigResponseForLists(ListingConfigRequestBase request, int chosenListManagerId)
		{
			var userId = _requestContext.UserId;
			var entityCode = EntityExtension.GetEntityCode<List>();
			var deptId = _requestContext.DeptId;
			var projId = request.ProjectId;

			ListManagerEntity lme;

			// Example: with chosen 0 and a saved preference of 7 this gives 7; with no saved
			// preference it gives 0, which selects the first list manager below.
			var listManagerId = chosenListManagerId > 0 ? chosenListManagerId : _preferenceManager.GetLastSelectedList(userId, projId) ?? 0;
			
			lme = listManagerId <= 0
				? _listManagerEntityManager.GetCollection().FirstOrDefault()
				: _listManagerEntityManager.GetCollection(x => x.Id == listManagerId).FirstOrDefault();

			// The fallback applies only when the id came from the saved preference. An explicitly
			// chosen id that is missing is not replaced and ends in the not-found error below.
			if (lme == null && chosenListManagerId <= 0 && listManagerId > 0)
			{
				// somehow this entity could not be found, try to get the top list manager
				lme = _listManagerEntityManager.GetCollection().FirstOrDefault();
			}

			if (lme == null)
			{
				// Here listManagerId equals the chosen id, so the message names the id the caller
				// asked for; otherwise the user simply has no list managers.
				if (chosenListManagerId> 0)
				{
					throw new NotFoundException(string.Format("The entity {0} with the ID {1} was not found.", EntityCode.List, listManagerId));
				}

				throw new NotFoundException("You do not have any lists yet.");
			}

			// The read check and the permission queries below take the list type code from the
			// context, so these assignments must come first.
			_requestContext.ListTypeCode = lme.ListTypeCode;
			_requestContext.ListCaption = lme.ListCaption;
			_securityProvider.CheckAccessForLists(_requestContext.ListTypeCode, AccessType.Read);

			// These flags are only computed here; they are applied near the end to remove actions
			// and toolbar items.
			var isAuthorizedToAdd = _securityProvider.HasAccessForLists(_requestContext.ListTypeCode, AccessType.Create);
			var isAuthorizedToChange = _securityProvider.HasAccessForLists(_requestContext.ListTypeCode, AccessType.Modify);
			var isAuthorizedToDelete = _securityProvider.HasAccessForLists(_requestContext.ListTypeCode, AccessType.Delete);
			var isAuthorizedToManageChoiceLists = _securityProvider.HasAccess(EntityCode.ChoiceList, AccessType.Read);
			var isAuthorizedToManageLists = _securityProvider.HasAccess(EntityCode.ListManager, AccessType.Read);
			var isAuthorizedToManageFields = _securityProvider.HasAccess(EntityCode.Field, AccessType.Read);
			var isAuthorizedToManageWorkflows = _securityProvider.HasAccess(EntityCode.Workflow, AccessType.Read);

			var enabledBehaviors = _listManagerEntityManager.GetEnabledBehaviors(lme.ListTypeCode);

			var listFields = _metadataManager.GetUserSavedFieldsForLists(lme.Id, lme.ListTypeCode, userId, projId, deptId, true).ToList();
			// Field names are rewritten in place before mapping, so the columns below carry the
			// replaced names.
			ReplaceFieldHelper.ReplaceInternalValueOfFieldName(entityCode, listFields, false);

			// Project fields are used twice later: to validate grouping names and to detect a
			// status field for the workflows action.
			IEnumerable<Metadata> projectFields = _metadataManager.GetProjectFieldsForList(projId, lme.Id);

			var columns = _mapper.MapToResponse<ListingConfigColumn, Metadata>(listFields).ToList();

			var sorting = GetSortingForList(lme.ListTypeCode, userId, projId);

			var pageSize = _preferenceManager.GetPageSize(entityCode, projId, userId);

			var project = _projectManager.Get(projId);

			// A FilterId on the request overrides the saved last filter.
			var lastFilterId = request.FilterId ?? _preferenceManager.GetLastFilterForList(lme.ListTypeCode, userId, projId);
			Filter lastFilter = null;

			// The lookup is limited to the user's department, to project 0 or the current project,
			// and to the entity code "Lists-" plus the type code. If nothing matches, lastFilter
			// stays null and the filter selector shows "(No Filter)" with value "0".
			if (lastFilterId > 0)
			{
				var filterEntityCode = $"Lists-{lme.ListTypeCode}";
				lastFilter = _filterManager.GetCollection(x => x.Id == lastFilterId && x.DeptId == deptId&&(x.ProjectId == 0 || x.ProjectId == projId) && x.EntityCode == filterEntityCode).FirstOrDefault();
			}

			// The list always holds three entries, even when the request leaves some grouping
			// slots blank.
			var groupBy = new List<GroupingItem>
						  {
							  new GroupingItem {Name = request.GroupingField1, Value = request.GroupingValue1},
							  new GroupingItem {Name = request.GroupingField2, Value = request.GroupingValue2},
							  new GroupingItem {Name = request.GroupingField3, Value = request.GroupingValue3}
						  };

			// The saved grouping is used only when no slot has both a name and a value. For
			// example, field "Status" with an empty value still falls back to preferences.
			if (!groupBy.Any(x => !string.IsNullOrWhiteSpace(x.Name) && !string.IsNullOrWhiteSpace(x.Value)))
			{
				groupBy = _preferenceManager.GetGroupingForList(lme.ListTypeCode, userId, projId).ToList();
			}

			// Entries are kept only when their name equals a project field name, after mapping it
			// through the entity's replacement dictionary. Blank request slots and unknown fields
			// therefore drop out.
			if (groupBy.Any())
			{
				// Validate if grouping field's name must be replaced before removing from GroupBy
				var _replaceDictionary = new Dictionary<string, string>();
				// Without replacement info for this entity the dictionary stays empty, and raw
				// field names are compared.
				var rq = ReplaceFieldHelper.InformationForReplaceOperationsFromInternalValue.FirstOrDefault(x => x.CodeOfEntity == entityCode);
				if (rq != null && rq.FieldsForReplace != null)
				{
					_replaceDictionary = rq.FieldsForReplace;
				}
				groupBy = groupBy.Where(g => projectFields.Any(f => String.Equals(g.Name, _replaceDictionary.ContainsKey(f.Name) ? _replaceDictionary[f.Name] : f.Name))).ToList();
			}

			var showInactiveProjects = _preferenceManager.GetProjectsShowInactiveForList(lme.ListTypeCode, userId, deptId);
			var showInactive = _preferenceManager.GetListingShowInactive(entityCode, userId, projId);
			var selectorsPanelPosition = _preferenceManager.GetSelectorPanelPosition(entityCode, userId, projId);

			// Either keyword part being present makes the request win; both parts are then taken
			// from the request, even if one is blank.
			var searchByKeyword = !string.IsNullOrWhiteSpace(request.SearchWhat) || !string.IsNullOrWhiteSpace(request.SearchWhere)
									  ? new SearchByKeyword { SearchWhat = request.SearchWhat, SearchWhere = request.SearchWhere }
									  : _preferenceManager.GetSearchByKeywordForList(lme.ListTypeCode, userId, projId);

			var projectFieldsToolbar = _serviceHelpers.GetSearchFieldsForLists(projId, lme.ListTypeCode);

			// Later steps look up toolbars by their Type strings ("caption", "selectors"), so
			// these values must stay in step with those lookups.
			var config = new ListingConfigResponse
						 {
							 Type = "basiclisting",
							 EntityCode = entityCode.ToString(),
							 EntityName = entityCode.GetUserFriendlyEntityNamePlural(),
							 ListTypeCode = lme.ListTypeCode,
							 SelectorsPanelPosition = selectorsPanelPosition,
							 ShowInactive = showInactive,
							 Actions = new List<ListingConfigAction>(),
							 ToolBars = new List<ListingConfigToolbar>
										{
											new ListingConfigToolbar
											{
												Type = "caption",
												Items = new List<ListingConfigToolbarItem>
														{
															new ListingConfigToolbarItem
															{
																Type = "listingtitle",
																Position = "left"
															}
														}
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
																				 Name = "ProjectId",
																				 Caption = _unicodeHelper.Decode(project?.ProjName) ?? "unknown",
																				 Value = project?.Id.ToString() ?? "0"
																			 }
																		 }
															},
															new ListingConfigToolbarItem
															{
																Type = "groupbyselector",
																Position = "left",
																Config =
																	_mapper.MapToResponse<ListingConfigToolbarItemConfig,
																		GroupingItem>(groupBy).ToList()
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
																				 // The filter value is the id only when the filter
																				 // was actually found. The SearchWhere caption comes
																				 // from the toolbar search fields, defaulting to "All
																				 // (excluding Notes)".
																				 Name = "FilterId",
																				 Caption = _unicodeHelper.Decode(lastFilter?.Title) ?? "(No Filter)",
																				 Value = lastFilter == null ? "0" : lastFilterId.ToString()
																			 },
																			 new ListingConfigToolbarItemConfig
																			 {
																				 Name = "SearchWhat",
																				 Caption = string.Empty,
																				 Value = searchByKeyword?.SearchWhat ?? string.Empty
																			 },
																			 new ListingConfigToolbarItemConfig
																			 {
																				 Name = "SearchWhere",
																				 Caption = projectFieldsToolbar.FirstOrDefault(x => x.Name == searchByKeyword?.SearchWhere)?.Caption ?? "All (excluding Notes)",
																				 Value = searchByKeyword?.SearchWhere ?? "AllFields"
																			 }
																		 }
															}
														}
											}
										},
							 Columns = columns,
							 Sorting = sorting.ToList(),
							 Paging = new ListingConfigPaging { PageSize = pageSize }
						 };


			// This is the caption toolbar; the listing action and the add-new item are appended to
			// it.
			var filterBar = config.ToolBars.Find(x => x.Type == "caption");
			var listingAction = GetListingAction(entityCode, isAuthorizedToAdd);

			if (!isAuthorizedToManageLists)
			{
				listingAction.Config.RemoveAll(x => x.Name == "managechoicelists");
			}

			// Traceability needs both ChoiceList read access and the Traceable behavior on the
			// list type.
			if (!isAuthorizedToManageChoiceLists || !enabledBehaviors.Contains(EntityBehavior.Traceable))
			{
				listingAction.Config.RemoveAll(x => x.Name == "traceability");
			}

			if (!isAuthorizedToManageFields)
			{
				listingAction.Config.RemoveAll(x => x.Name == "managecustomfields");
			}

			if (!isAuthorizedToManageWorkflows)
			{
				listingAction.Config.RemoveAll(x => x.Name == "manageworkflows");
			}

			if (!enabledBehaviors.Contains(EntityBehavior.FastEdit))
			{
				listingAction.Config.RemoveAll(x => x.Name == "fastedit");
			}

			// hide manage workflows button if there is no status field
			if (!projectFields.Any(a => String.Equals(a.Caption, "status", StringComparison.CurrentCultureIgnoreCase)
				&& a.FieldType == FieldTypes.Single_Selection_ChoiceListField.ToString()))
			{
				listingAction.Config.RemoveAll(x => x.Name == "manageworkflows");
			}

			// Only adjacent items with the same name are collapsed. For example, A, A, B, A
			// becomes A, B, A.
			var atoolBarConfigList = new List<ListingConfigToolbarItemConfig>();
			foreach (var groupingItem in listingAction.Config)
			{
				if (atoolBarConfigList.LastOrDefault()?.Name != groupingItem.Name)
				{
					atoolBarConfigList.Add(groupingItem);
				}
			}
			listingAction.Config = atoolBarConfigList;
			filterBar.Items.Add(listingAction);

			// The edit, add and delete row actions are removed by type, according to the list-type
			// permissions.
			var editCollectionAction = GetListingConfigAction(entityCode);

			if (!isAuthorizedToChange)
			{
				editCollectionAction.RemoveAll(x => x.Type == "editaction");
			}

			if (!isAuthorizedToAdd)
			{
				editCollectionAction.RemoveAll(x => x.Type == "addaction");
			}

			if (!isAuthorizedToDelete)
			{
				editCollectionAction.RemoveAll(x => x.Type == "deleteaction");
			}

			config.Actions.AddRange(editCollectionAction);
			// Add-new is appended after the listing action, so it follows it in the caption
			// toolbar.
			if (isAuthorizedToAdd)
			{
				filterBar.Items.Add(new ListingConfigToolbarItem
				{
					Type = "addnew",
					Position = "left"
				});
			}
			var selectorsbar = config.ToolBars.Find(x => x.Type == "selectors");
			// The list type selector goes last among the selectors and always shows inactive
			// entries. Its value identifies the resolved list manager for the client.
			selectorsbar.Items.Add(new ListingConfigToolbarItem
			{
				Type = "listtypecodeselector",
				Position = "left",
				ShowInactive = true,
				Config = new List<ListingConfigToolbarItemConfig>
				{
					new ListingConfigToolbarItemConfig
					{
						Name = "ListId",
						Caption = lme?.ListCaption ?? "List caption",
						Value = (lme?.Id ?? 0).ToString()
					}
				}
			});
			return config;
		}
	}
}
