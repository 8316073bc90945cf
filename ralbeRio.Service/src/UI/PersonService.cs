/*
 * Serves department person (user) requests: soft and permanent deletes, a capped combobox list of
 * active people, the listing, editor and fast-edit configuration documents, and one person's
 * security group per project. Each public handler runs its work as a lambda passed to the
 * inherited ExecuteRequest, and takes the department, user and security-admin flag from the
 * request context rather than from the request body. The configuration handlers merge the user's
 * stored preferences (last filter, keyword search, sorting, page size, show-inactive) with field
 * metadata. GetFields and GetSorting are shared by the listing and fast-edit handlers.
 * GetDefaultValues and GetDefaultValue turn metadata defaults into editor default values,
 * normalizing dates and Y/N flags.
 */
using ralbeRio.Service.Contracts;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ralbeRio.Service.Common;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI.Config;
using ralbeRio.Service.Entity.UI.Config.FastEdit;
using ralbeRio.Service.Entity.UI.Person;
using ralbeRio.Service.Entity.UI.Person.DeptPerson;
using ralbeRio.Service.Entity.UI.Person.DeptPerson.Config;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace ralbeRio.Service.UI
{
    /// <summary>
    /// The generic arguments bind the shared REST base to the DeptPerson entity, its manager and
    /// its request and response types; the other request types fill the base's remaining generic
    /// slots. The overloads below are told apart only by their request type.
    /// </summary>
    public class PersonService :
        CommonRestService<DeptPerson, IDeptPersonManager, DeptPersonResponseSingle, DeptPersonGetByIdRequest, DeptPersonGetAllRequest, DeptPersonDeleteRequest,
            DeptPersonPatchRequest, DeptPersonPostRequest, NoComboForLinkingPersonRequest, NoSyncItemsPersonRequest, NoComboboxPersonRequest, DeptPersonDragtAll>
    {
        /// <summary>
        /// Supplies DeptId, UserId and IsSecurityAdmin for the current request; every handler reads
        /// them inside its ExecuteRequest lambda, so deletes and lookups are scoped to the caller's
        /// department.
        /// </summary>
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IDeptPersonManager _manager;
        private readonly IDtoMapper _mapper;
        private readonly IUnicodeHelper _unicodeHelper;
        private readonly IServiceHelpers _serviceHelpers;
        private readonly IPreferenceManager _preferenceManager;
        private readonly IFilterManager _filterManager;
        private readonly IMetadataManager _metadataManager;
        /// <summary>
        /// Decides only whether the fast-edit configuration offers a delete action.
        /// </summary>
        private readonly ISecurityProvider _securityProvider;
        /// <summary>
        /// Used together with _personSecurityGroupManager, and only by the Project Permissions
        /// listing.
        /// </summary>
        private readonly IProjectManager _projectManager;
        private readonly IPersonSecurityGroupManager _personSecurityGroupManager;
        /// <summary>
        /// Resolves date default values that do not parse as MM/dd/yyyy.
        /// </summary>
        private readonly IDateTokenConverter _dateTokenConverter;
        /// <summary>
        /// Adjusts the editor's default values for custom fields after they are built.
        /// </summary>
        private readonly IDtoCustomFieldsCorrector _dtoCustomFieldsCorrector;

        /// <summary>
        /// Most dependencies go straight to the base constructor; the last five (security provider,
        /// project manager, person security group manager, date token converter, custom-field
        /// corrector) are not passed on and are kept only in this class's fields.
        /// </summary>
        public PersonService(ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            IDeptPersonManager manager,
            IDtoMapper mapper,
            IUnicodeHelper unicodeHelper,
            IHtmlConverterHelper htmlConverterHelper,
            IServiceHelpers serviceHelpers,
            IPreferenceManager preferenceManager,
            IPagingParamsFactory pagingParamsFactory,
            ISortingParamsFactory sortingParamsFactory,
            IFilterManager filterManager,
            IFolderManager folderManager,
            IReleaseManager releaseManager,
            IMetadataManager metadataManager,
            ISyncItemManager syncItemManager,
            IExpressionParser expressionParser,
            ILinkedItemManager linkedItemManager,
            IQacServiceCache qacServiceCache,
            ICachingContext cachingContext,
            IFieldsParamsFactory fieldsParamsFactory,
            IIntegrationManager integrationManager,
            ISecurityProvider securityProvider,
            IProjectManager projectManager,
            IPersonSecurityGroupManager personSecurityGroupManager,
            IDateTokenConverter dateTokenConverter,
            IDtoCustomFieldsCorrector dtoCustomFieldsCorrector)
            : base(securityByRequestProvider, requestContext, notificationSendContext, manager, mapper, unicodeHelper, htmlConverterHelper, serviceHelpers, preferenceManager, pagingParamsFactory, sortingParamsFactory, filterManager, folderManager, releaseManager, metadataManager, syncItemManager, expressionParser, linkedItemManager, qacServiceCache, cachingContext, fieldsParamsFactory, integrationManager)
        {
            _requestContext = requestContext;
            _manager = manager;
            _mapper = mapper;
            _unicodeHelper = unicodeHelper;
            _serviceHelpers = serviceHelpers;
            _preferenceManager = preferenceManager;
            _filterManager = filterManager;
            _metadataManager = metadataManager;
            _securityProvider = securityProvider;
            _projectManager = projectManager;
            _personSecurityGroupManager = personSecurityGroupManager;
            _dateTokenConverter = dateTokenConverter;
            _dtoCustomFieldsCorrector = dtoCustomFieldsCorrector;
        }

        /// <summary>
        /// Delete selected user(s) as soft delete.
        /// It can be permanently deleted only in Archived Users fast edit.
        /// </summary>
        /// <param name="request"></param>
        public void Delete(DeptPersonDeleteRequest request)
        {
            // The person id comes from the request, while the department and the acting user come
            // from the context, so a caller cannot name another department in the request.
            ExecuteRequest(request, r =>
            {
                var id = r.Id;
                var deptId = _requestContext.DeptId;
                var userId = _requestContext.UserId;
                // Soft delete through the manager; the permanent path below takes the same three
                // arguments and calls a different manager method.
                _manager.SoftDeletePerson(id, deptId, userId);
            });
        }

        /// <summary>
        /// Permanently delete selected user(s) (can only be called by the Archived Users fast edit listing).
        /// </summary>
        /// <param name="request"></param>
        public void Delete(DeptPersonPermanentlyDeleteRequest request)
        {
            // Same inputs as the soft delete; which method runs is chosen only by the request DTO
            // type.
            ExecuteRequest(request, r =>
            {
                var id = r.Id;
                var deptId = _requestContext.DeptId;
                var userId = _requestContext.UserId;
                _manager.HardDeletePerson(id, deptId, userId);
            });
        }

        /// <summary>
        /// Get collection of persons to be shown in combobox for Person field when adding/editing person.
        /// Excludes inactive persons
        /// </summary>
        public ComboboxResponse Get(PersonComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // Starts with an active-only predicate, so inactive people are left out whether or
                // not a search text is given.
                System.Linq.Expressions.Expression<Func<DeptPerson, bool>> filter = x => x.IsActive;

                // add additional filter parameters if they exist
                if (!string.IsNullOrWhiteSpace(r.Filter))
                {
                    // Combined with And so the active condition still holds; a person matches when
                    // the text appears in either the name or the email.
                    filter = filter.And(x => x.PersonName.Contains(r.Filter) || x.Email.Contains(r.Filter));
                }

                // The whole matching set is loaded and sorted by name before the cap, so the top
                // 1000 are the first 1000 names alphabetically.
                var resultTemp = _manager.GetCollection(filter).OrderBy(p => p.PersonName).ToList();

                // Only the first 1000 people are mapped, and the count argument is capped the same
                // way: with 1500 matches it is 1000, with 40 matches it is 40.
                var personListTop = _mapper.MapToResponse<PersonNameResponseSingle, DeptPerson>(resultTemp.Take(1000), null, resultTemp.Count > 1000 ? 1000 : resultTemp.Count);

                // Results is null-propagated, so Items can be null when the mapper returns no
                // result list.
                return new ComboboxResponse
                {
                    Total = personListTop.Metadata.ResultSet.Total,
                    Count = personListTop.Metadata.ResultSet.Count,
                    Items = personListTop.Results?.Select(x => new ComboboxItem
                    {
                        Value = x.Id.ToString(),
                        Caption = x.PersonName
                    }).ToList()
                };
            });
        }

        /// <summary>
        /// Get user - user listing configuration.
        /// </summary>
        public ListingConfigResponse Get(DeptPersonListingConfigGetRequest request)
        {
            // Builds the user listing configuration: filter bar state, columns, sorting, page size
            // and show-inactive flag, all for the current user and department.
            return ExecuteRequest(request, r =>
            {
                var deptId = _requestContext.DeptId;
                var userId = _requestContext.UserId;
                var entityCode = EntityCode.Persons;

                // An explicit FilterId in the request wins; otherwise the user's last saved filter
                // is used. A null or non-positive id leaves lastFilter null.
                var lastFilterId = request.FilterId ?? _preferenceManager.GetLastFilterForPersons(userId, deptId);
                Filter lastFilter = null;
                if (lastFilterId > 0)
                {
                    // The filter's EntityCode is compared as a string, so the enum is turned into
                    // text once, outside the predicate.
                    string filterEntityCode = entityCode.ToString();
                    // The lookup is limited to the caller's department and to person filters; a
                    // filter id from another department or entity yields null, which the filter
                    // bar shows as no filter.
                    lastFilter = _filterManager.GetCollection(x => x.Id == lastFilterId && x.DeptId == deptId && x.EntityCode == filterEntityCode).FirstOrDefault();
                }

                SearchByKeyword searchByKeyword;
                // If either search part is given, both come from the request, even if one of them
                // is blank; the saved keyword search is used only when both are blank.
                if (!string.IsNullOrWhiteSpace(request.SearchWhat) || !string.IsNullOrWhiteSpace(request.SearchWhere))
                {
                    searchByKeyword = new SearchByKeyword
                    {
                        SearchWhat = request.SearchWhat,
                        SearchWhere = request.SearchWhere
                    };
                }
                else
                {
                    searchByKeyword = _preferenceManager.GetSearchByKeywordForPersons(userId, deptId);
                }
                // Only used to find the display caption of the chosen search field.
                var searchFields = _serviceHelpers.GetSearchFieldsForPersons(deptId);

                // Sorting, page size and show-inactive all come from the user's preferences;
                // GetPageSizeForPersons takes the department first, unlike the other preference
                // calls.
                var sorting = GetSorting(userId, deptId);
                var pageSize = _preferenceManager.GetPageSizeForPersons(deptId, userId);
                var showInactive = _preferenceManager.GetListingShowInactiveForPersons(userId, deptId);

                // Columns are the user's saved fields after internal field names are replaced,
                // mapped to column DTOs.
                var fields = GetFields(userId, deptId);
                var columns = _mapper.MapToResponse<ListingConfigColumn, Metadata>(fields).ToList();

                // The response combines fixed toolbar layout with the per-user values gathered
                // above.
                return new ListingConfigResponse
                {
                    Type = ListingConfigTypes.userslisting.ToString(),
                    EntityCode = entityCode.ToString(),
                    EntityName = entityCode.GetUserFriendlyEntityNamePlural(),
                    SelectorsPanelPosition = SelectorsPanelPosition.Left,
                    ToolBars = new List<ListingConfigToolbar>
                    {
                        new ListingConfigToolbar
                        {
                            // The caption bar holds the title on the left, the action menu on the
                            // right and the add-new button; the delimiter entries split the action
                            // menu into groups.
                            Type = ListingConfigToolbarTypes.caption.ToString(),
                            Items = new List<ListingConfigToolbarItem>
                            {
                                new ListingConfigToolbarItem
                                {
                                    Type = ListingConfigToolbarItemTypes.listingtitle.ToString(),
                                    Position = ListingConfigToolbarItemPositions.left.ToString()
                                },
                                new ListingConfigToolbarItem
                                {
                                    Type = ListingConfigToolbarItemTypes.listingaction.ToString(),
                                    Position = ListingConfigToolbarItemPositions.right.ToString(),
                                    Config = new List<ListingConfigToolbarItemConfig>
                                    {
                                        new ListingConfigToolbarItemConfig{Name = $"{CaptionActions.managefields}"},
                                        new ListingConfigToolbarItemConfig{Name = $"{CaptionActions.sortingdialog}"},
                                        new ListingConfigToolbarItemConfig{Name = $"{CaptionActions.delimiter}"},
                                        new ListingConfigToolbarItemConfig { Name = $"{CaptionActions.fastedit}"},                                        
                                        new ListingConfigToolbarItemConfig { Name = $"{CaptionActions.delimiter}"},
                                        new ListingConfigToolbarItemConfig { Name = $"{CaptionActions.managecustomfields}"},                                        
                                        new ListingConfigToolbarItemConfig { Name = $"{CaptionActions.managechoicelists}"},                                        
                                        new ListingConfigToolbarItemConfig { Name = $"{CaptionActions.delimiter}"},
                                        new ListingConfigToolbarItemConfig { Name = $"{CaptionActions.printlist}"},
                                        new ListingConfigToolbarItemConfig { Name = $"{CaptionActions.delimiter}"},
                                        new ListingConfigToolbarItemConfig { Name = $"{CaptionActions.importcsv}"},
                                        new ListingConfigToolbarItemConfig { Name = $"{CaptionActions.exportxmlvisible}" },
                                        new ListingConfigToolbarItemConfig { Name = $"{CaptionActions.exportxmlall}" },
                                        new ListingConfigToolbarItemConfig { Name = $"{CaptionActions.exportcsvvisible}" },
                                        new ListingConfigToolbarItemConfig { Name = $"{CaptionActions.exportcsvall}" },                                        
                                        new ListingConfigToolbarItemConfig { Name = $"{CaptionActions.delimiter}"},                                        
                                        new ListingConfigToolbarItemConfig { Name = $"{CaptionActions.showinactive}" },
                                    }
                                },
                                new ListingConfigToolbarItem
                                {
                                    Type = ListingConfigToolbarItemTypes.addnew.ToString(),
                                    Position = ListingConfigToolbarItemPositions.left.ToString()
                                }
                            }
                        },
                        new ListingConfigToolbar
                        {
                        Type = ListingConfigToolbarTypes.filterbar.ToString(),
                        Items = new List<ListingConfigToolbarItem>
                        {
                            new ListingConfigToolbarItem
                        {
                            // The filter selector carries three values: the filter (caption is the
                            // decoded title with HTML codes converted, "(No Filter)" when none;
                            // value "0" when no filter was found, even if an id was requested),
                            // the search text (empty when none) and the search field (caption from
                            // searchFields, or "All (excluding Notes)" with value "AllFields" when
                            // none is saved).
                            Type = ListingConfigToolbarItemTypes.filterselector.ToString(),
                            Position = ListingConfigToolbarItemPositions.wholeline.ToString(),
                            Config = new List<ListingConfigToolbarItemConfig>
                            {
                                new ListingConfigToolbarItemConfig { Name = $"{ListingConfigToolbarItemConfigTypes.FilterId}", Caption = _unicodeHelper.Decode(lastFilter?.Title?.ConvertHtmlCodes()) ?? "(No Filter)", Value = lastFilter == null ? "0" : lastFilterId.ToString() },
                                new ListingConfigToolbarItemConfig { Name = $"{ListingConfigToolbarItemConfigTypes.SearchWhat}", Caption = "", Value = searchByKeyword?.SearchWhat ?? string.Empty },
                                new ListingConfigToolbarItemConfig { Name = $"{ListingConfigToolbarItemConfigTypes.SearchWhere}", Caption = searchFields.FirstOrDefault(x=>x.Name == searchByKeyword?.SearchWhere)?.Caption ?? "All (excluding Notes)", Value = searchByKeyword?.SearchWhere ?? "AllFields" },
                            }
                        }
                        }
                    }
                    },
                    Columns = columns,
                    Actions = new List<ListingConfigAction>() { new ListingConfigAction { Type = $"{ListingConfigActionTypes.editaction}" }, new ListingConfigAction { Type = $"{ListingConfigActionTypes.securityrightsaction}" } },
                    Sorting = sorting.ToList(),
                    Paging = new ListingConfigPaging { PageSize = pageSize },
                    ShowInactive = showInactive
                };
            });
        }

        /// <summary>
        /// Get person edit configuration.
        /// </summary>
        public EditorConfigResponse Get(DeptPersonEditorConfigGetRequest request)
        {
            // Builds the person editor configuration: three tabs, default values, and an action
            // list trimmed by the caller's rights and preferences.
            return ExecuteRequest(request, r =>
            {
                var entityCode = EntityCode.Persons;
                // Read once, before the response is built, and used only to strip write actions
                // below.
                var isSecurityAdmin = _requestContext.IsSecurityAdmin;

                var ret = new EditorConfigResponse
                {
                    Type = "basicedit",
                    EntityCode = entityCode.ToString(),
                    EntityName = entityCode.GetUserFriendlyEntityNameSingular(),
                    Tabs = new List<EditorConfigTab>
                    {
                        new EditorConfigTab
                        {
                            // The tabs are the main edit form, the Project Permissions grid and
                            // the audit history, each with its own entity code and field list.
                            Type = StandardDtoTypes.EntityEdit.ToString(),
                            EntityCode = entityCode.ToString(),
                            Name = "Edit",
                            WorkflowFields = new List<string> { "Id" },
                            LayoutColumns = 2,
                            TextEditorHeight = 100,
                            RememberLastLinkedItem = true
                        },
                        new EditorConfigTab
                        {
                            Type = StandardDtoTypes.EntityUserSecurityRights.ToString(),
                            EntityCode = EntityCode.Persons.ToString(),
                            Name = "Project Permissions",
                            WorkflowFields = new List<string> { "Id" },
                            LayoutColumns = 2,
                            TextEditorHeight = 100,
                            RememberLastLinkedItem = true,
                            Fields = new List<EditorConfigTabField>
                            {
                                new EditorConfigTabField
                                {
                                    // Matches the fields returned by the project permissions
                                    // handler: the project name is read-only, while the security
                                    // group is an editable combobox whose value comes from
                                    // SecurityGroupId.
                                    Name = "ProjectName",
                                    Caption = "Project",
                                    Type = FieldTypes.ComboBoxSmall,
                                    Width = 250,
                                    Editable = false,
                                    Hidden = false
                                },
                                new EditorConfigTabField
                                {
                                    Name = "SecurityGroupName",
                                    Caption = "Security Group",
                                    Type = FieldTypes.ComboBox,
                                    Source = "SecurityGroupId",
                                    Width = 180,
                                    Editable = true,
                                    Hidden = false
                                }
                            }
                        },
                        new EditorConfigTab
                        {
                            Type = StandardDtoTypes.EntityHistory.ToString(),
                            EntityCode = EntityCode.AUDITTRAILS.ToString(),
                            Name = EntityCode.AUDITTRAILS.GetUserFriendlyEntityNameSingular(),
                            Fields = new List<EditorConfigTabField>
                                {
                                    new EditorConfigTabField { Type = FieldTypes.TextBoxDate, Name = "DateCreated", Caption = "Changed on", Width = 180 },
                                    new EditorConfigTabField { Type = FieldTypes.ComboBoxSmall, Name = "Title", Caption = "Description", Width = 700 },
                                    new EditorConfigTabField { Type = FieldTypes.TextAreaLarge, Name = "OldValue", Caption = "Old Value", Width = 360 },
                                    new EditorConfigTabField { Type = FieldTypes.TextAreaLarge, Name = "NewValue", Caption = "New Value", Width = 360 },
                                    new EditorConfigTabField { Type = FieldTypes.ComboBoxSmall, Name = "UpdateUser", Caption = "User", Width = 230 }
                                }
                        },
                    },
                    Actions = new List<EditorConfigAction>
                    {
                        new EditorConfigAction{ Type = EditorConfigActionTypes.restore.ToString() },
                        new EditorConfigAction{ Type = EditorConfigActionTypes.delete.ToString() },
                        new EditorConfigAction{ Type = EditorConfigActionTypes.deletepermanently.ToString() },
                        new EditorConfigAction{ Type = EditorConfigActionTypes.cancel.ToString() },
                        new EditorConfigAction{ Type = EditorConfigActionTypes.update.ToString() },
                        new EditorConfigAction{ Type = EditorConfigActionTypes.save.ToString() }
                    }
                };

                // Fields whose column is locked are left out, so they never get editor default
                // values.
                var gridFields = _metadataManager.GetFieldsForPersons().Where(f => !f.IsColLocked).ToList();
                // Defaults are built first and then corrected for custom fields, in that order, on
                // the same list.
                ret.DefaultValues = GetDefaultValues<Person>(gridFields);
                _dtoCustomFieldsCorrector.CorrectCustomFieldsDefaultValues<Person>(ret.DefaultValues);

                // Non-admins lose delete, update and save; restore, deletepermanently and cancel
                // stay in the list.
                if (!isSecurityAdmin)
                {
                    ret.Actions.RemoveAll(x => x.Type == EditorConfigActionTypes.delete.ToString()
                                               || x.Type == EditorConfigActionTypes.update.ToString()
                                               || x.Type == EditorConfigActionTypes.save.ToString());
                }

                // Added after the removals, so a paging confirmation action is kept for any user
                // whose preference asks for it.
                if (_preferenceManager.GetPagingConfirmation(_requestContext.UserId, _requestContext.DeptId))
                {
                    ret.Actions.Add(new EditorConfigAction { Type = EditorConfigActionTypes.pagingconfirmation.ToString() });
                }

                return ret;
            });
        }

        /// <summary>
        /// Walks the fields with a non-empty DefaultValue, turns each into a default through
        /// GetDefaultValue, and skips any that yields null, such as a date default that cannot be
        /// resolved. FolderId also adds a FolderName entry, and Y/N flags are rewritten as
        /// booleans.
        /// </summary>
        private List<ListingConfigFieldDefaultValue> GetDefaultValues<T>(List<Metadata> gridFields) where T : class, IEntity
        {
            EntityExtension.GetEntityCode<T>();
            List<ListingConfigFieldDefaultValue> returnList = new List<ListingConfigFieldDefaultValue>();

            foreach (Metadata field in gridFields)
            {
                if (!string.IsNullOrEmpty(field.DefaultValue))
                {
                    var defaultValue = GetDefaultValue(field);
                    if (defaultValue != null)
                    {
                        // A FolderId default also adds a FolderName entry that carries the raw
                        // metadata default. It is added before the FolderId entry itself.
                        if (field.Name == "FolderId")
                        {
                            returnList.Add(new ListingConfigFieldDefaultValue
                            {
                                FieldName = "FolderName",
                                DefaultValue = field.DefaultValue
                            });
                        }

                        // Matches "Y" or "N" in any case under the current culture; "y" becomes
                        // "True" and "n" becomes "False", the strings produced by bool.ToString.
                        // Other values pass through unchanged.
                        if (string.Equals(defaultValue.DefaultValue, "Y", StringComparison.CurrentCultureIgnoreCase)
                            || string.Equals(defaultValue.DefaultValue, "N", StringComparison.CurrentCultureIgnoreCase))
                        {
                            defaultValue.DefaultValue =string.Equals(defaultValue.DefaultValue, "Y", StringComparison.CurrentCultureIgnoreCase) ? true.ToString() : false.ToString();
                        }

                        returnList.Add(defaultValue);
                    }
                }
            }
            
            return returnList;
        }
        
        /// <summary>
        /// Returns a default whose FieldName is the field's name, or null when the field is null,
        /// its default is blank, or a date default cannot be resolved.
        /// </summary>
        private ListingConfigFieldDefaultValue GetDefaultValue(Metadata gridField)
        {
            var defaultValue = new ListingConfigFieldDefaultValue
            {
                FieldName = gridField?.Name
            };

            if (!string.IsNullOrWhiteSpace(gridField?.DefaultValue))
            {
                switch (gridField.FieldType)
                {
                    case "TextBoxDate":
                        // A default already in MM/dd/yyyy (invariant culture) is kept as parsed;
                        // anything else is treated as a date token and resolved against today.
                        if (!DateTime.TryParseExact(gridField.DefaultValue, "MM/dd/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var dateValue))
                        {
                            try
                            {
                                // Any exception from the token converter makes the whole default
                                // null, so that field simply gets no default value.
                                dateValue = _dateTokenConverter.Convert(DateTime.Today, gridField.DefaultValue, false, "");
                            }
                            catch
                            {
                                return null;
                            }
                        }

                        // Both paths end in the same MM/dd/yyyy invariant form, so a token default
                        // reaches the editor as a concrete date.
                        defaultValue.DefaultValue = dateValue.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
                        break;
                    // The combobox cases and the default branch all copy the metadata text
                    // unchanged; only dates are transformed.
                    case "ComboBox":
                        defaultValue.DefaultValue = gridField.DefaultValue;
                        break;
                    case "ComboBoxSQLLookUp":
                        defaultValue.DefaultValue = gridField.DefaultValue;
                        break;
                    case "ComboBoxSQLLookUpSub":
                        defaultValue.DefaultValue = gridField.DefaultValue;
                        break;
                    default:
                        defaultValue.DefaultValue = gridField.DefaultValue;
                        break;
                }
            }

            // DefaultValue is still null only when the default was blank, so blank defaults map to
            // null rather than to an empty entry.
            return defaultValue.DefaultValue != null ? defaultValue : null;
        }

        /// <summary>
        /// Get persons fast edit configuration.
        /// </summary>
        public FastEditConfigResponse Get(DeptPersonFastEditConfigRequest request)
        {
            // Builds the fast-edit configuration, reusing the listing's columns, sorting and page
            // size, with actions limited by write access.
            return ExecuteRequest(request, r =>
            {
                // Write access on Person decides whether delete is offered; without it the action
                // list is empty.
                var writePersons = _securityProvider.HasAccess<Person>(AccessType.Write);
                var userId = _requestContext.UserId;
                var entityCode = EntityCode.Persons;
                var deptId = _requestContext.DeptId;
                var fields = GetFields(userId, deptId);
                var columns = _mapper.MapToResponse<ListingConfigColumn, Metadata>(fields).ToList();
                var sorting = GetSorting(userId, deptId);
                var pageSize = _preferenceManager.GetPageSizeForPersons(deptId, userId);
                // Unlike the listing, there is no request override: only the saved last filter is
                // used, and it is looked up by id alone.
                var lastFilterId = _preferenceManager.GetLastFilterForPersons(userId, deptId);
                Filter lastFilter = null;
                if (lastFilterId > 0)
                {
                    lastFilter = _filterManager.GetCollection(x => x.Id == lastFilterId).FirstOrDefault();
                }
                var groups = _preferenceManager.GetGroupingForPersons(userId, deptId).ToList();

                if (groups.Any())
                {
                    Dictionary<string, string> _replaceDictionary = new Dictionary<string, string>();
                    var _dictionaryOfInformationForReplace = ReplaceFieldHelper.InformationForReplaceOperationsFromInternalValue.FirstOrDefault(x => x.CodeOfEntity == entityCode);
                    if (_dictionaryOfInformationForReplace != null && _dictionaryOfInformationForReplace.FieldsForReplace != null)
                        _replaceDictionary = _dictionaryOfInformationForReplace.FieldsForReplace;
                    IEnumerable<Metadata> allFields = _metadataManager.GetFieldsForPersons();
                    groups = groups.Where(g => allFields.Any(f => string.Equals(g.Name, _replaceDictionary.ContainsKey(f.Name) ? _replaceDictionary[f.Name] : f.Name))).ToList();
                }
                var showInactive = _preferenceManager.GetListingShowInactiveForPersons(userId, deptId);

                // The keyword search always comes from the saved preference here, since the
                // fast-edit request supplies none.
                var searchByKeyword = _preferenceManager.GetSearchByKeywordForPersons(userId, deptId);
                var searchFields = _serviceHelpers.GetSearchFieldsForPersons(deptId);                

                var actions = new List<FastEditConfigAction>();

                if (writePersons)
                {
                    actions.Add(new FastEditConfigAction() { Type = EditorConfigActionTypes.delete.ToString() });
                }

                // The filter bar carries the same three entries as the listing, but the filter
                // title is passed to Decode as stored, without the HTML-code conversion step.
                return new FastEditConfigResponse
                {
                    Type = StandardDtoTypes.EntityFastEdit.ToString(),
                    EntityCode = entityCode.ToString(),
                    EntityName = entityCode.GetUserFriendlyEntityNamePlural(),
                    ShowInactive = showInactive,
                    Actions = actions,
                    ToolBars = new List<ListingConfigToolbar>
                    {
                        new ListingConfigToolbar
                        {
                        Type = ListingConfigToolbarTypes.filterbar.ToString(),
                        Items = new List<ListingConfigToolbarItem>
                        {
                            new ListingConfigToolbarItem
                            {
                                Type = ListingConfigToolbarItemTypes.filterselector.ToString(),
                                Position = ListingConfigToolbarItemPositions.wholeline.ToString(),
                                Config = new List<ListingConfigToolbarItemConfig>
                                {
                                    new ListingConfigToolbarItemConfig { Name = $"{ListingConfigToolbarItemConfigTypes.FilterId}", Caption = _unicodeHelper.Decode(lastFilter?.Title) ?? "(No Filter)", Value = lastFilter == null ? "0" : lastFilterId.ToString() },
                                    new ListingConfigToolbarItemConfig { Name = $"{ListingConfigToolbarItemConfigTypes.SearchWhat}", Caption = "", Value = searchByKeyword?.SearchWhat ?? string.Empty },
                                    new ListingConfigToolbarItemConfig { Name = $"{ListingConfigToolbarItemConfigTypes.SearchWhere}", Caption = searchFields.FirstOrDefault(x=>x.Name == searchByKeyword?.SearchWhere)?.Caption ?? "All (excluding Notes)", Value = searchByKeyword?.SearchWhere ?? "AllFields" },
                                }
                            }
                        }
                    }
                    },
                    Columns = columns,
                    Sorting = sorting.ToList(),
                    Paging = new ListingConfigPaging { PageSize = pageSize }
                };
            });
        }

        /// <summary>
        /// Get person projects (user-user editor -> Project Permissions tab listing).
        /// </summary>
        public DeptPersonProjectsResponseCollection Get(DeptPersonProjectsGetRequest request)
        {
            // Lists each project of the caller's department next to the security group the given
            // person holds in it, for the Project Permissions tab.
            return ExecuteRequest(request, r =>
            {
                var personId = r.Id;
                var deptId = _requestContext.DeptId;
                // Inactive projects are included only when ShowInactive is true; null or false
                // keeps active projects only.
                var projects = _projectManager.GetCollection(x => x.DeptId == deptId && (r.ShowInactive == true || x.IsActive)).ToList();
                // The person's groups are fetched once and then matched to projects in memory.
                var personSecurityGroups = _personSecurityGroupManager.GetUserSecurityGroups(personId, deptId, null).ToList();
                var responseSingles = new List<DeptPersonProjectsResponseSingle>();

                foreach (var project in projects)
                {
                    // The first group whose ProjectId matches is used; a project with no group
                    // gets SecurityGroupId 0 and the caption "(None - Cannot Access)".
                    var personSecurityGroup = personSecurityGroups.FirstOrDefault(x => x.ProjectId == project.Id);

                    responseSingles.Add(new DeptPersonProjectsResponseSingle
                    {
                        Id = project.Id,
                        ProjectName = project.ProjName,
                        SecurityGroupId = personSecurityGroup?.Id ?? 0,
                        SecurityGroupName = personSecurityGroup?.GroupName ?? "(None - Cannot Access)"
                    });
                }

                // The list is not paged: count, limit and total all equal the number of projects,
                // and offset is 0.
                return new DeptPersonProjectsResponseCollection
                {
                    Results = responseSingles,
                    Metadata = new CollectionResponseMetadata
                    {
                        ResultSet = new ResultSetMetadata
                        {
                            Count = responseSingles.Count,
                            Limit = responseSingles.Count,
                            Offset = 0,
                            Total = responseSingles.Count
                        }
                    }
                };
            });
        }

        /// <summary>
        /// Turns the saved sort preferences into column sorts: each key is a column name, and a
        /// true value means ascending and false means descending.
        /// </summary>
        private ListingConfigSorting[] GetSorting(int userId, int deptId)
        {
            return _preferenceManager.GetSortingForPersons(userId, deptId).Select(x => new ListingConfigSorting { ColName = x.Key, Direction = x.Value ? SortingDirection.Asc : SortingDirection.Desc }).ToArray();
        }

        /// <summary>
        /// Loads the user's saved person fields into a list, passes that list to
        /// ReplaceInternalValueOfFieldName for Persons, and returns the same list, so the listing
        /// and fast-edit columns use the names after that step.
        /// </summary>
        private IEnumerable<Metadata> GetFields(int userId, int deptId)
        {
            var savedFields = _metadataManager.GetUserSavedFieldsForPersons(userId, deptId).ToList();
            ReplaceFieldHelper.ReplaceInternalValueOfFieldName(EntityCode.Persons, savedFields);
            return savedFields;
        }
    }
}
