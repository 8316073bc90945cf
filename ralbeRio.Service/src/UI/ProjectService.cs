/*
 * Serves project endpoints on top of the generic CommonRestService. It handles project creation,
 * with an optional copy of data from a source project, and it builds combobox lists for picking
 * projects, source projects and security groups. It also saves the user's last project and returns
 * the listing and editor screen configurations. Each handler body runs inside the base
 * ExecuteRequest and reads the current user, department, allowed projects and admin flag from the
 * request context. Listing and editor configs are built complete first and then trimmed for
 * non-admins by finding toolbars, items, actions and tabs by their literal type strings, so a type
 * string changed in one place must also be changed in the matching RemoveAll or Find.
 */
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ralbeRio.Service.Common;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI.Config;
using ralbeRio.Service.Entity.UI.Field.Edit;
using ralbeRio.Service.Entity.UI.Project;
using ralbeRio.Service.Entity.UI.Project.Config;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace ralbeRio.Service.UI
{
    /// <summary>
    /// The type arguments bind the shared REST base to the Project domain type, IProjectManager and
    /// the project request and response types. This class overrides Post for creation and adds Get
    /// and Post overloads for further project request types.
    /// </summary>
    public sealed class ProjectService : CommonRestService<ZALNETIA.Common.Domain.Project, IProjectManager,
        ProjectResponseSingle, ProjectGetByIdRequest, ProjectGetAllRequest, ProjectDeleteRequest,
        ProjectPatchRequest, ProjectPostRequest,
        NoComboForLinkingProjectRequest,
        NoSyncItemsProjectRequest,
        NoComboboxProjectRequest,
        ProjectDragAll>
    {
        #region Fields

        /// <summary>
        /// Per-request context that supplies UserId, DeptId, AllowedProjects and IsSecurityAdmin.
        /// The handlers read its properties each time they run instead of copying them in the
        /// constructor.
        /// </summary>
        private readonly ILorbevelRequestContext _requestContext;
        /// <summary>
        /// The same instance is passed to the base as its manager. It is kept here with its
        /// project-specific type so the handlers can call CopyProjectData and GetCollection
        /// directly.
        /// </summary>
        private readonly IProjectManager _projectManager;
        /// <summary>
        /// These dependencies are passed to the base constructor and also kept in fields so the
        /// handlers below can call them directly.
        /// </summary>
        private readonly IDtoMapper _mapper;
        private readonly IUnicodeHelper _unicodeHelper;
        private readonly IServiceHelpers _serviceHelpers;
        private readonly IPreferenceManager _preferenceManager;
        private readonly IFilterManager _filterManager;
        private readonly IMetadataManager _metadataManager;
        /// <summary>
        /// Not forwarded to the base. It is only used by the security-group combobox to list the
        /// groups of the current department.
        /// </summary>
        private readonly ISecurityGroupManager _securityGroupManager;
        /// <summary>
        /// Not forwarded to the base. It is only used by the editor config to test View access on
        /// Person before the users tab is offered to non-admins.
        /// </summary>
        private readonly ISecurityProvider _securityProvider;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Forwards every parameter except the last two to the base constructor, in the same order.
        /// securityGroupManager and securityProvider are kept only in this class's fields.
        /// </summary>
        public ProjectService(
            ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            IProjectManager manager,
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
            ISecurityGroupManager securityGroupManager,
            ISecurityProvider securityProvider)
            : base(
                securityByRequestProvider,
                requestContext,
                notificationSendContext,
                manager,
                mapper,
                unicodeHelper,
                htmlConverterHelper,
                serviceHelpers,
                preferenceManager,
                pagingParamsFactory,
                sortingParamsFactory,
                filterManager,
                folderManager,
                releaseManager,
                metadataManager,
                syncItemManager,
                expressionParser,
                linkedItemManager,
                qacServiceCache,
                cachingContext,
                fieldsParamsFactory,
                integrationManager)
        {
            _requestContext = requestContext;
            _projectManager = manager;
            _mapper = mapper;
            _unicodeHelper = unicodeHelper;
            _serviceHelpers = serviceHelpers;
            _preferenceManager = preferenceManager;
            _filterManager = filterManager;
            _metadataManager = metadataManager;
            _securityGroupManager = securityGroupManager;
            _securityProvider = securityProvider;
        }

        #endregion

        #region Public Methods and Operators

        #region Override

        /// <summary>
        ///     Create object operation.
        /// </summary>
        public override ProjectResponseSingle Post(ProjectPostRequest request)
        {
            // The base create runs first because the copy step needs the new project's Id as its
            // target. If the base call throws, no copy is attempted.
            var responseObj = base.Post(request);

            // The user and department are read after the create so that the copy is attributed to
            // the caller and scoped to the caller's current department.
            var userId = _requestContext.UserId;
            var currentDeptId = _requestContext.DeptId;

            // A SourceProj of zero or less means no copy is wanted. A positive id is copied only
            // when it is one of the caller's allowed projects in the current department. For
            // example, SourceProj 7 with DeptId 3 copies only if AllowedProjects holds an entry
            // {ProjectId 7, DeptId 3}. Otherwise the project is still created and the copy is
            // skipped without an error.
            var sourceProjId = request.SourceProj;
            if (sourceProjId > 0 && _requestContext.AllowedProjects.Any(p => p.ProjectId == sourceProjId && p.DeptId == currentDeptId))
            {
                // Collects the ids of the users sent with the request. When Users is null, a null
                // array is passed on to CopyProjectData.
                var userIds = request.Users?.Select(u => u.Id).ToArray();
                // The four flags choose which parts of the source project are copied. The editor
                // config's DefaultValues preset all four to "true".
                _projectManager.CopyProjectData(currentDeptId, sourceProjId, responseObj.Id, userId, userIds,
                    request.CopyScreenLayouts, request.CopyFolderStructure, request.CopyChoiceLists, request.CopyCustomFields);
            }

            // Returns the base create response. The copy step does not change it.
            return responseObj;
        }

        #endregion

        /// <summary>
        /// Builds the project picker from the project manager, optionally narrowed by a name
        /// prefix, by active state and by one excluded id.
        /// </summary>
        public ComboboxResponse Get(ProjectComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // A null ShowInactive is treated as false, so inactive projects are hidden unless
                // the caller asks for them.
                var showInactive = request.ShowInactive ?? false;

                // The predicate starts as null and is extended with And calls. With no Filter,
                // ShowInactive true and no Skip, it is still null when passed to GetCollection.
                Expression<Func<ZALNETIA.Common.Domain.Project, bool>> predicate = null;

                // Filter is a prefix match on ProjName, not a contains match.
                if (r.Filter != null)
                    predicate = x => x.ProjName.StartsWith(r.Filter);

                if (!showInactive)
                    predicate = predicate.And(proj => proj.IsActive);

                // Skip excludes exactly one project id; for example, Skip 5 drops project 5 from
                // the list. The value is copied into a local so the expression captures a plain
                // int.
                if (r.Skip.HasValue)
                {
                    var skipId = r.Skip.Value;
                    predicate = predicate.And(proj => proj.Id != skipId);
                }

                // The list is materialized once, and both Total and Count are its full size. This
                // combobox does no paging.
                var entityCollection = _projectManager.GetCollection(predicate).ToList();
                // Items are sorted by the raw ProjName in memory, and their captions then pass
                // through ConvertHtmlCodes.
                var response = new ComboboxResponse
                {
                    Total = entityCollection.Count,
                    Items =
                        entityCollection.OrderBy(x => x.ProjName).Select(x => new ComboboxItem
                        {
                            Value = x.Id.ToString(),
                            Caption = x.ProjName.ConvertHtmlCodes(),
                            IsActive = x.IsActive
                        }).ToList(),
                    Count = entityCollection.Count
                };

                // The "All Projects" entry with Value "0" is inserted at index 0 after sorting, so
                // it always stays first. Total and Count were set before the insert and do not
                // include it; for example, 3 projects give 4 Items but Count 3.
                if (r.IncludeAllProjects)
                    response.Items.Insert(0, new ComboboxItem()
                    {
                        Value = "0",
                        Caption = "All Projects",
                        IsActive = true
                    });

                // Decodes the whole response, including the inserted "All Projects" item.
                _unicodeHelper.Decode(response);

                return response;
            });
        }

        /// <summary>
        /// Lists source-project candidates from the context's AllowedProjects for the current
        /// department, without querying the manager. This is the same department and
        /// allowed-project condition that Post checks before copying.
        /// </summary>
        public ComboboxResponse Get(ProjectSourceProjFieldComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var deptId = _requestContext.DeptId;
                // A null AllowedProjects becomes an empty array, which gives an empty Items list
                // with Count and Total 0.
                var entityCollection = _requestContext.AllowedProjects?
                    .Where(p => p.DeptId.Equals(deptId)).ToArray() ?? new ProjectShortInfo[] { };
                // Sorting happens after ConvertHtmlCodes, so the order follows the converted
                // captions, not the stored names.
                var response = entityCollection.Select(x => new ComboboxItem
                {
                    Value = x.ProjectId.ToString(),
                    Caption = x.ProjectName.ConvertHtmlCodes()
                }).OrderBy(x => x.Caption).ToList();

                return new ComboboxResponse
                {
                    Items = response,
                    Count = response.Count,
                    Total = response.Count
                };
            });
        }

        /// <summary>
        /// Lists every security group of the current department, sorted by converted caption. No
        /// active filter is applied here.
        /// </summary>
        public ComboboxResponse Get(ProjectSecurityGroupIdFieldComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var deptId = _requestContext.DeptId;
                var entityCollection = _securityGroupManager.GetCollection(x => x.DeptId == deptId).ToList();
                // Each group's Id becomes the item value as a string, and its converted GroupName
                // becomes the caption.
                var response = entityCollection.Select(x => new ComboboxItem
                {
                    Value = x.Id.ToString(),
                    Caption = x.GroupName.ConvertHtmlCodes()
                }).OrderBy(x => x.Caption).ToList();

                // Count and Total are both the number of groups, since nothing is paged.
                return new ComboboxResponse
                {
                    Items = response,
                    Count = response.Count,
                    Total = response.Count
                };
            });
        }

        /// <summary>
        /// Stores the project as the user's last UI project, but only after the access check
        /// passes.
        /// </summary>
        public void Post(SaveLastProjectPostRequest request)
        {
            // The check throws AccessDeniedException when AllowedProjects is present and none of
            // its entries has the requested ProjectId. An empty allowed list therefore rejects
            // every id.
            ExecuteRequest(request, r =>
            {
                //Verify user has access to supplied project
                if (_requestContext.AllowedProjects?.All(x => x.ProjectId != r.ProjectId) == true)
                    throw new AccessDeniedException($"You do not have access to the project '{r.ProjectId}'.");

                // The preference is keyed by user and department, with the project id passed
                // first.
                _preferenceManager.SaveUiLastProjectId(r.ProjectId, _requestContext.UserId, _requestContext.DeptId);
            });
        }

        /// <summary>
        /// Builds the project listing screen configuration from the user's saved filter, keyword
        /// search, sorting, page size, show-inactive flag and column choices.
        /// </summary>
        public ListingConfigResponse Get(ProjectListingConfigGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var deptId = _requestContext.DeptId;
                var userId = _requestContext.UserId;
                // Project is used both as the entity code for the filter lookup and as the
                // response EntityCode, through the same ToString.
                const EntityCode currentEntityId = EntityCode.Project;
                var isAdmin = _requestContext.IsSecurityAdmin;

                // A FilterId sent in the request wins over the saved last filter. A value of zero
                // or less skips the lookup, so for example FilterId 0 gives no filter even when a
                // saved filter exists.
                var lastFilterId = r.FilterId ?? _preferenceManager.GetLastFilterForProjects(userId, deptId);
                Filter lastFilter = null;
                if (lastFilterId > 0)
                {
                    var filterEntityCode = currentEntityId.ToString();

                    // The lookup is limited to the current department and the Project entity code.
                    // An id belonging to another department or entity returns null, and the UI
                    // then shows "(No Filter)" with value "0".
                    lastFilter =
                        _filterManager.GetCollection(x => x.Id == lastFilterId && x.DeptId == deptId && x.EntityCode == filterEntityCode).FirstOrDefault();
                }

                // A keyword search in the request replaces the saved one when either SearchWhat or
                // SearchWhere is non-blank. Both values are then taken from the request, even if
                // one of them is blank.
                var searchByKeyword = !string.IsNullOrWhiteSpace(request.SearchWhat) || !string.IsNullOrWhiteSpace(request.SearchWhere)
                    ? new SearchByKeyword { SearchWhat = request.SearchWhat, SearchWhere = request.SearchWhere }
                    : _preferenceManager.GetSearchByKeywordForProjects(userId, deptId);

                // The search fields are used only to turn the chosen SearchWhere name into its
                // display caption.
                var searchFields = _serviceHelpers.GetSearchFieldsForProjects(deptId);

                // The sorting, page size, show-inactive and field preferences below are all per
                // user and department.
                var sorting = GetSorting(userId, deptId);

                // This call takes deptId before userId, unlike the other preference calls here.
                var pageSize = _preferenceManager.GetPageSizeForProjects(deptId, userId);

                var showInactive = _preferenceManager.GetListingShowInactiveForProjects(userId, deptId);

                var fields = GetFields(userId, deptId);

                // The user's saved field metadata is mapped one to one into listing columns.
                var columns = _mapper.MapToResponse<ListingConfigColumn, ZALNETIA.Common.Domain.Metadata>(fields).ToList();

                // The full admin configuration is built here. The non-admin branch below then
                // removes entries from it by their type and name strings.
                var response =
                    new ListingConfigResponse
                    {
                        Type = "projectlisting",

                        EntityCode = currentEntityId.ToString(),

                        EntityName = currentEntityId.GetUserFriendlyEntityNamePlural(),

                        SelectorsPanelPosition = SelectorsPanelPosition.Off,

                        ToolBars =
                            new List<ListingConfigToolbar>
                            {
                                new ListingConfigToolbar
                                {
                                    // The type "caption" and the item types "addnew" and
                                    // "listingaction" are looked up again by exact value in the
                                    // non-admin branch.
                                    Type = "caption",

                                    Items = new List<ListingConfigToolbarItem>
                                        {
                                            new ListingConfigToolbarItem
                                            {
                                                Type = "listingtitle",
                                                Position = "left",
                                            },
                                            new ListingConfigToolbarItem
                                            {
                                                Type = "listingaction",
                                                Position = "right",

                                                Config = new List<ListingConfigToolbarItemConfig>
                                                    {
                                                        new ListingConfigToolbarItemConfig { Name = CaptionActions.managefields.ToString() },
                                                        new ListingConfigToolbarItemConfig { Name = CaptionActions.sortingdialog.ToString() },
                                                        new ListingConfigToolbarItemConfig { Name = CaptionActions.delimiter.ToString() },
                                                        new ListingConfigToolbarItemConfig { Name = CaptionActions.managecustomfields.ToString() },
                                                        new ListingConfigToolbarItemConfig { Name = CaptionActions.managechoicelists.ToString() },
                                                        new ListingConfigToolbarItemConfig { Name = CaptionActions.delimiter.ToString() },
                                                        new ListingConfigToolbarItemConfig { Name = CaptionActions.syncprojectoptions.ToString() },
                                                        new ListingConfigToolbarItemConfig { Name = CaptionActions.delimiter.ToString() },
                                                        new ListingConfigToolbarItemConfig { Name = CaptionActions.showinactive.ToString() }
                                                    }
                                            },
                                            new ListingConfigToolbarItem
                                            {
                                                Type = "addnew",
                                                Position = "left"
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
                                                // The filter bar holds three name/value configs.
                                                // FilterId shows the found filter's title.
                                                // SearchWhat falls back to an empty string.
                                                // SearchWhere uses the caption of the matching
                                                // search field, or "All (excluding Notes)" with
                                                // value "AllFields" when no keyword search is set.
                                                Type = "filterselector",
                                                Position = "wholeline",

                                                Config = new List<ListingConfigToolbarItemConfig>
                                                {
                                                    new ListingConfigToolbarItemConfig
                                                    {
                                                        // The filter title is first converted from HTML
                                                        // codes and then Unicode-decoded. The Value holds
                                                        // lastFilterId only when the filter was actually
                                                        // found, so a stale id reports "0".
                                                        Name = "FilterId",
                                                        Caption = _unicodeHelper.Decode(lastFilter?.Title?.ConvertHtmlCodes()) ?? "(No Filter)",
                                                        Value = lastFilter == null ? "0" : lastFilterId.ToString()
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
                                                        Caption = searchFields.FirstOrDefault(x => x.Name == searchByKeyword?.SearchWhere)?.Caption ?? "All (excluding Notes)",
                                                        Value = searchByKeyword?.SearchWhere ?? "AllFields"
                                                    }
                                                }
                                            }
                                    }
                                }
                            },

                        Columns = columns,

                        Actions =
                            new List<ListingConfigAction>
                        {
                            new ListingConfigAction { Type = ListingConfigActionTypes.editaction.ToString() },
                           new ListingConfigAction { Type = ListingConfigActionTypes.usersaction.ToString() },
                        },

                        Sorting = sorting.ToList(),

                        Paging = new ListingConfigPaging
                        {
                            PageSize = pageSize
                        },

                        ShowInactive = showInactive
                    };


                // Admins get the configuration unchanged. Other users lose creation, the admin
                // caption actions and both row actions.
                if (!isAdmin)
                {
                    //Caption Toolbar
                    var captionToolbar = response.ToolBars.Find(x => x.Type == "caption");
                    // Find on "caption" relies on the toolbar built above. Removing "addnew"
                    // leaves only the title and the action menu.
                    captionToolbar.Items.RemoveAll(x => x.Type == "addnew");

                    // Only three of the nine action-menu entries are removed; the delimiters stay.
                    // A non-admin therefore sees managefields, sortingdialog, the three delimiters
                    // and showinactive, which is six entries.
                    var captionAction = captionToolbar.Items.Find(x => x.Type == "listingaction");
                    captionAction.Config.RemoveAll(x => x.Name == CaptionActions.managecustomfields.ToString());
                    captionAction.Config.RemoveAll(x => x.Name == CaptionActions.managechoicelists.ToString());
                    captionAction.Config.RemoveAll(x => x.Name == CaptionActions.syncprojectoptions.ToString());

                    //Actions
                    response.Actions.RemoveAll(x => x.Type == ListingConfigActionTypes.editaction.ToString());
                    // With both row actions removed, a non-admin's Actions list is empty.
                    response.Actions.RemoveAll(x => x.Type == ListingConfigActionTypes.usersaction.ToString());

                }

                // Returns either the full admin configuration or the trimmed non-admin one.
                return response;
            });
        }

        /// <summary>
        /// Builds the project editor configuration with three tabs (edit, project users, history),
        /// editor actions and default values for the copy flags. It then trims the result for
        /// non-admins.
        /// </summary>
        public EditorConfigResponse Get(ProjectEditorConfigGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var currentEntityId = EntityCode.Project;
                var deptId = _requestContext.DeptId;
                // This is a department-level preference, not a per-user one. It only matters for
                // non-admins, together with hasAccess.
                var showUsersOnThisProject = _preferenceManager.GetShowUsersOnThisProject(deptId);
                // Tests View access on Person. For non-admins, the users tab is kept only when
                // this and the department preference are both true.
                var hasAccess = _securityProvider.HasAccess<ZALNETIA.Common.Domain.Security.Person>(AccessType.View);
                var isAdmin = _requestContext.IsSecurityAdmin;

                var response = new EditorConfigResponse
                {
                    Type = "basicedit",

                    EntityCode = currentEntityId.ToString(),

                    EntityName = currentEntityId.GetUserFriendlyEntityNameSingular(),

                    Tabs = new List<EditorConfigTab>
                    {
                        new EditorConfigTab
                        {
                             // The main edit tab. WorkflowFields lists "Id" and "SourceProj", and
                             // the title field, which is repeated on every tab, requires ProjName
                             // with at most 255 characters.
                             Type = "edit",
                             EntityCode = currentEntityId.ToString(),
                             Name = "Edit",

                             WorkflowFields = new List<string>{"Id", "SourceProj" },

                             LayoutColumns = 1,
                             TextEditorHeight = 100,
                             RememberLastLinkedItem = true,

                             TitleField = new EditorConfigTabField
                             {
                                 Name = "ProjName",
                                 Caption = "Project Name",
                                 Type = ZALNETIA.Common.Constants.FieldTypes.Text,
                                 Width = 50,
                                 Editable = true,
                                 Hidden = false,
                                 ValidationRules = new List<EditorConfigTabFieldValidationRule>
                                 {
                                     new EditorConfigTabFieldValidationRule
                                     {
                                         Name = "Required"
                                     },
                                     new EditorConfigTabFieldValidationRule
                                     {
                                         Name = "MaxLength",
                                         Value = "255"
                                     }
                                 }
                             }
                        },
                        new EditorConfigTab
                        {
                            Type = "projectusers",
                            EntityCode = EntityCode.ProjectSecurity.ToString(),

                            Name = "Users",

                            CounterColumn = "NbrUsers",

                            Actions = new List<EditorConfigTabAction>
                            {
                                new EditorConfigTabAction
                                {
                                    // The action types are built by interpolating the enum names,
                                    // which is the same form used in the non-admin removal. That
                                    // keeps the strings equal.
                                    Type = $"{EditorConfigTabActionTypes.update}"
                                },
                                new EditorConfigTabAction
                                {
                                    Type = $"{EditorConfigTabActionTypes.add}"
                                },
                                new EditorConfigTabAction
                                {
                                    Type = $"{EditorConfigTabActionTypes.delete}"
                                }
                            },

                            Fields = new List<EditorConfigTabField>
                            {
                                 new EditorConfigTabField
                                {
                                    // The user columns are read-only, except SecurityGroupName.
                                    // That column is an editable combobox whose Source is
                                    // "SecurityGroupId".
                                    Name = "LastName",

                                    Caption = "Last Name",

                                    Type = ZALNETIA.Common.Constants.FieldTypes.Text,

                                    Width = 180,

                                    Editable = false,

                                    Hidden = false
                                },
                                new EditorConfigTabField
                                {
                                    Name = "FirstName",

                                    Caption = "First Name",

                                    Type = ZALNETIA.Common.Constants.FieldTypes.Text,

                                    Width = 180,

                                    Editable = false,

                                    Hidden = false
                                },
                                new EditorConfigTabField
                                {
                                    Name = "Email",

                                    Caption = "Email",

                                    Type = ZALNETIA.Common.Constants.FieldTypes.Text,

                                    Width = 180,

                                    Editable = false,

                                    Hidden = false
                                },
                                new EditorConfigTabField
                                {
                                    Name = "IsActive",

                                    Caption = "Active User",

                                    Type = ZALNETIA.Common.Constants.FieldTypes.Boolean,

                                    Width = 180,

                                    Editable = false,

                                    Hidden = false
                                },
                                new EditorConfigTabField
                                {
                                    Name = "WorkPhone",

                                    Caption = "Work Phone",

                                    Type = ZALNETIA.Common.Constants.FieldTypes.Text,

                                    Width = 180,

                                    Editable = false,

                                    Hidden = false
                                },
                                new EditorConfigTabField
                                {
                                    Name = "SecurityGroupName",

                                    Caption = "Security Group",

                                    Type = ZALNETIA.Common.Constants.FieldTypes.Combobox,

                                    Width = 180,

                                    Editable = true,

                                    Hidden = false,

                                    Source = "SecurityGroupId"
                                },
                                new EditorConfigTabField
                                {
                                    Name = "NbrTimesLogon",

                                    Caption = "# Log Ons",

                                    Type = ZALNETIA.Common.Constants.FieldTypes.Text,

                                    Width = 180,

                                    Editable = false,

                                    Hidden = false
                                },
                                new EditorConfigTabField
                                {
                                    Name = "DateLastLogon",

                                    Caption = "Last Logon",

                                    Type = ZALNETIA.Common.Constants.FieldTypes.DateTime,

                                    Width = 180,

                                    Editable = false,

                                    Hidden = false
                                },
                                new EditorConfigTabField
                                {
                                    Name = "IsLoggedOn",

                                    Caption = "Logged On",

                                    Type = ZALNETIA.Common.Constants.FieldTypes.Boolean,

                                    Width = 180,

                                    Editable = false,

                                    Hidden = false
                                }
                            },

                            RememberLastLinkedItem = false,

                            TitleField = new EditorConfigTabField
                            {
                                Name = "ProjName",
                                Caption = "Project Name",
                                Type = ZALNETIA.Common.Constants.FieldTypes.Text,
                                Width = 50,
                                Editable = true,
                                Hidden = false,
                                ValidationRules = new List<EditorConfigTabFieldValidationRule>
                                {
                                    new EditorConfigTabFieldValidationRule
                                    {
                                        Name = "Required"
                                    },
                                    new EditorConfigTabFieldValidationRule
                                    {
                                        Name = "MaxLength",
                                        Value = "255"
                                    }
                                 }
                            }
                        },
                        new EditorConfigTab
                        {
                            Type = "history",
                            EntityCode = EntityCode.SystemActivity.ToString(),

                            Name = "History",

                            Fields = new List<EditorConfigTabField>
                            {

                                new EditorConfigTabField
                                {
                                    // The history tab reads SystemActivity records. Every column
                                    // is read-only, and the old and new values are shown as
                                    // multiline text.
                                    Name = "DateCreated",

                                    Caption = "Changed on",

                                    Type = ZALNETIA.Common.Constants.FieldTypes.Timestamp,

                                    Width = 180,

                                    Editable = false,

                                    Hidden = false
                                },
                                new EditorConfigTabField
                                {
                                    Name = "Title",

                                    Caption = "Description",

                                    Type = ZALNETIA.Common.Constants.FieldTypes.Text,

                                    Width = 700,

                                    Editable = false,

                                    Hidden = false
                                },

                                new EditorConfigTabField
                                {
                                    Name = "OldValue",

                                    Caption = "Old Value",

                                    Type = ZALNETIA.Common.Constants.FieldTypes.MultilineText,

                                    Width = 360,

                                    Editable = false,

                                    Hidden = false
                                },

                                new EditorConfigTabField
                                {
                                    Name = "NewValue",

                                    Caption = "New Value",

                                    Type = ZALNETIA.Common.Constants.FieldTypes.MultilineText,

                                    Width = 360,

                                    Editable = false,

                                    Hidden = false
                                },

                                new EditorConfigTabField
                                {
                                    Name = "UpdateUser",

                                    Caption = "User",

                                    Type = ZALNETIA.Common.Constants.FieldTypes.Text,

                                    Width = 230,

                                    Editable = false,

                                    Hidden = false
                                }
                            },

                            RememberLastLinkedItem = false,

                            TitleField = new EditorConfigTabField
                            {
                                Name = "ProjName",
                                Caption = "Project Name",
                                Type = ZALNETIA.Common.Constants.FieldTypes.Text,
                                Width = 50,
                                Editable = true,
                                Hidden = false,
                                ValidationRules = new List<EditorConfigTabFieldValidationRule>
                                {
                                    new EditorConfigTabFieldValidationRule
                                    {
                                        Name = "Required"
                                    },
                                    new EditorConfigTabFieldValidationRule
                                    {
                                        Name = "MaxLength",
                                        Value = "255"
                                    }
                                 }
                            }
                        }
                    },

                    Actions = new List<EditorConfigAction>
                    {
                        new EditorConfigAction
                        {
                            // Non-admins lose delete, update and save here. Cancel and
                            // pagingconfirmation stay for everyone.
                            Type = "delete"
                        },
                        new EditorConfigAction
                        {
                            Type = "cancel"
                        },
                        new EditorConfigAction
                        {
                            Type = "update"
                        },
                        new EditorConfigAction
                        {
                            Type = "save"
                        },
                        new EditorConfigAction
                        {
                            Type = "pagingconfirmation"
                        }
                    },

                    DefaultValues = new List<ListingConfigFieldDefaultValue>
                    {
                        new ListingConfigFieldDefaultValue
                        {
                            // All four defaults are the string "true". They are the same flag
                            // names that Post reads on create to decide what to copy from a source
                            // project.
                            FieldName = "CopyScreenLayouts",
                            DefaultValue = "true"
                        },
                         new ListingConfigFieldDefaultValue
                        {
                            FieldName = "CopyFolderStructure",
                            DefaultValue = "true"
                        },
                         new ListingConfigFieldDefaultValue
                        {
                            FieldName = "CopyChoiceLists",
                            DefaultValue = "true"
                        },
                        new ListingConfigFieldDefaultValue
                        {
                            FieldName = "CopyCustomFields",
                            DefaultValue = "true"
                        }
                    }
                };

                // Admins always get the users tab with all three actions, whatever the preference
                // or Person access. For non-admins: with access and the preference on, the tab is
                // kept but all its actions are removed, making it read-only. If either is off, the
                // tab is removed entirely.
                if (!isAdmin)
                {
                    response.Actions.RemoveAll(x => x.Type == "delete");
                    response.Actions.RemoveAll(x => x.Type == "update");
                    response.Actions.RemoveAll(x => x.Type == "save");

                    // The tab is found by its "projectusers" type string, as built above.
                    var tab = response.Tabs.Find(x => x.Type == "projectusers");
                    if (hasAccess && showUsersOnThisProject)
                    {
                        tab.Actions.RemoveAll(x => x.Type == $"{EditorConfigTabActionTypes.update}");
                        tab.Actions.RemoveAll(x => x.Type == $"{EditorConfigTabActionTypes.add}");
                        tab.Actions.RemoveAll(x => x.Type == $"{EditorConfigTabActionTypes.delete}");
                    }
                    else
                        response.Tabs.Remove(tab);
                }

                // Returns either the full admin editor config or the trimmed non-admin one.
                return response;
            });
        }

        #endregion

        #region Methods

        #region Helper

        /// <summary>
        /// Turns the saved project sorting into listing entries in the order the preference manager
        /// returns them. A true value means ascending; for example, {"ProjName": true} gives
        /// ProjName Asc and {"DateCreated": false} gives DateCreated Desc.
        /// </summary>
        private ListingConfigSorting[] GetSorting(int userId, int deptId)
        {
            return _preferenceManager.GetSortingForProjects(userId, deptId)
                .Select(x => new ListingConfigSorting
                {
                    ColName = x.Key,
                    Direction = x.Value ? SortingDirection.Asc : SortingDirection.Desc
                })
                .ToArray();
        }

        /// <summary>
        /// Loads the user's saved project fields, lets ReplaceFieldHelper process them for the
        /// Project entity, and returns the same list.
        /// </summary>
        private IEnumerable<ZALNETIA.Common.Domain.Metadata> GetFields(int userId, int deptId)
        {
            // The fields are materialized into a list so that the helper and the caller work on
            // the same objects.
            var fields = _metadataManager.GetUserSavedFieldsForProjects(userId, deptId, false).ToList();
            ReplaceFieldHelper.ReplaceInternalValueOfFieldName(EntityCode.Project, fields, false);

            // Whatever ReplaceFieldHelper changed in the list or its items is what the listing
            // columns are mapped from.
            return fields;
        }

        #endregion

        #endregion
    }
}
