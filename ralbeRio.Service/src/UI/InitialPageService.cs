/*
 * Builds what the application's initial page and About page display, and stores which tab and
 * sub-item a user last opened. The initial-page build fills header, user and time data from the
 * request context, department and preferences. It then assembles tab navigation from displayed app
 * settings of three kinds, drops entries through restriction lists and security expressions, and
 * marks the active tab and sub-item from the stored preferences. Post writes those preferences for
 * the next Get to read back. The About build returns an ordered caption/value list from the
 * assembly version, edition preferences, department counts and a validation record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.Helpers;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.UI.Config.InitialPage;
using ralbeRio.Service.Entity.UI.Config.AboutPage;
using System.Reflection;


namespace ralbeRio.Service.UI
{
    /// <summary>
    /// Each public handler routes its work through ExecuteRequest from the base class and reads
    /// user, project and department from the per-request context, not from the request body.
    /// </summary>
    public class InitialPageService : SecureRequestServiceBase
    {
        /// <summary>
        /// Dependencies kept for this class's own work; the notification context and both caches in
        /// the constructor only go to the base class.
        /// </summary>
        private readonly IPreferenceManager _preferenceManager;
        private readonly ILorbevelRequestContext _requestContext;
        private readonly ISecurityProvider _securityProvider;
        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        private readonly IDeptManager _departmentManager;
        private readonly IAppSettingManager _appSettingManager;
        private readonly IConfigProvider _configProvider;
        private readonly IValidationManager _validationManager;
        private readonly IDateTimeFormattedHelper _dateTimeFormattedHelper;

        /// <summary>
        /// The request context goes both to the base constructor and to a field, because the tab
        /// and security logic here reads it directly.
        /// </summary>
        public InitialPageService(ISecurityByRequestProvider securityByRequestProvider,
            IPreferenceManager preferenceManager,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            ISecurityProvider securityProvider,
            IQacServiceCache qacServiceCache,
            ICachingContext cachingContext,
            IGlobalSettingsProvider globalSettingsProvider,
            IDeptManager departmentManager,
            IAppSettingManager appSettingManager,
            IConfigProvider configProvider,
            IValidationManager validationManager,
            IDateTimeFormattedHelper dateTimeFormattedHelper)
            : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _preferenceManager = preferenceManager;
            _requestContext = requestContext;
            _securityProvider = securityProvider;
            _globalSettingsProvider = globalSettingsProvider;
            _departmentManager = departmentManager;
            _appSettingManager = appSettingManager;
            _configProvider = configProvider;
            _validationManager = validationManager;
            _dateTimeFormattedHelper = dateTimeFormattedHelper;
        }

        /// <summary>
        /// The lambda ignores the request object, so the response depends only on the current
        /// request context and stored settings.
        /// </summary>
        public InitialPageConfigResponse Get(InitialPageConfigGetRequest request)
        {
            return ExecuteRequest(request, r => GetInitialPageConfig());
        }

        /// <summary>
        /// Builds the header data first, then the tab list. It returns early with no tabs when no
        /// displayed settings or no tab rows exist for the app code. On those early returns
        /// NotificationSocketURL is never assigned, because that lookup comes after both checks.
        /// </summary>
        private InitialPageConfigResponse GetInitialPageConfig()
        {
            var appCode = _globalSettingsProvider.AppCode;
            var userId = _requestContext.UserId;
            var projId = _requestContext.ProjId;
            var deptId = _requestContext.DeptId;
            var isSecurityAdmin = _requestContext.IsSecurityAdmin;

            // TimeZoneOffset is the user's offset relative to the server, e.g. a user offset of 2
            // and a server offset of -5 give 7. SecurityAdmin is true or null, never false.
            // ProjName falls back to an empty string when the current project is not among the
            // allowed projects.
            var response = new InitialPageConfigResponse
            {
                AppCode = appCode,
                DeptId = deptId,
                ProjId = projId,
                ProjName = _requestContext.AllowedProjects.FirstOrDefault(p => p.ProjectId == projId)?.ProjectName ?? string.Empty,
                UserId = userId,
                UserName = _requestContext.UserFullName,
                SecurityAdmin = isSecurityAdmin ? true : (bool?)null,
                DateFormat = _requestContext.UserDateFormat,
                TimeZoneOffset = (float)(_requestContext.UserTimeZoneCodeOffset - _requestContext.ServerTimeOffset),
                ServerTimeOffset = (float)_requestContext.ServerTimeOffset,
                CompanyName = _departmentManager.Get(deptId)?.CompanyName,
                HelpLink = "https://help.example/docs/index.html",
                HeaderBackgroundCSS = "bg3",
                LeftFrameWidth = _preferenceManager.GetLeftFrameWidth(userId),
                EditionName = _preferenceManager.GetEditionTitle(deptId),
                HeaderImageCSS = _preferenceManager.GetEditionLogoStyle(deptId)
            };

            // A style stored as a full attribute is reduced to its class name, e.g.
            // class="blue_logo" loses the class=" prefix and then its last character, leaving
            // blue_logo.
            if (response.HeaderImageCSS.StartsWith("class="))
            {
                response.HeaderImageCSS = response.HeaderImageCSS.Replace("class=\"", "");
                response.HeaderImageCSS = response.HeaderImageCSS.Substring(0, response.HeaderImageCSS.Length - 1);
            }

            // An empty edition style falls back to the built-in header class; the logo path and
            // logo URL below get the same kind of default.
            if (response.HeaderImageCSS.Length == 0)
                response.HeaderImageCSS = "ralnerex_header";

            response.LogoImage = _preferenceManager.GetEditionLogoPath(deptId);

            if (response.LogoImage.Length == 0)
                response.LogoImage = "Themes/Blue/images/ralnerex_logo.png";

            response.LogoLink = _preferenceManager.GetEditionLogoUrl(deptId);
            if (string.IsNullOrWhiteSpace(response.LogoLink))
                response.LogoLink = "https://vendor.example/"; // default

            // Tabs starts as an empty list, so callers get an empty list rather than null even on
            // the early returns below.
            response.Tabs = new List<InitialPageConfigTab>();
            var strAppCode = _globalSettingsProvider.AppCode;
            // One query loads tab rows, sub-item rows and content rows together, limited to the
            // current app code and to rows whose IsDisplayed is exactly "Y".
            var fullList = _appSettingManager
                .GetCollection(s => (s.SettingTypeCode == "psAppTabs" || s.SettingTypeCode == "psAppTabSubItems" || s.SettingTypeCode == "psAppTabContents") && s.AppCode == strAppCode && s.IsDisplayed == "Y")
                .ToList();

            if (fullList.Count <= 0)
                return response;

            // Tabs and sub-items are ordered by SortOrder, and this order is the order they appear
            // in the response.
            var tabs = fullList.Where(s => s.SettingTypeCode == "psAppTabs")
                .OrderBy(s => s.SortOrder).ToList();

            if (tabs.Count <= 0)
                return response;

            var tabItemSubItems = fullList.Where(s => s.SettingTypeCode == "psAppTabSubItems")
                .OrderBy(s => s.SortOrder).ToList();

            // Content rows become a lookup from lower-cased SettingName to a URL converted by
            // ReplaceAspToHtml. ToDictionary throws if two content names differ only by case.
            var contents = fullList.Where(s => s.SettingTypeCode == "psAppTabContents")
                .ToDictionary(s => s.SettingName.ToLower(), s => ReplaceAspToHtml(s.Value));

            // Stored last tab id; it is compared below against each tab's space-free id to pick
            // the active tab.
            var strLastTab = _preferenceManager.GetLastTab(userId, projId);

            response.NotificationSocketURL = _configProvider.TryGetValue(_globalSettingsProvider.AppCode ,
                "NotifySocketURL",
                out var notifySocketURL
                ) ? notifySocketURL : string.Empty;

            // For each tab the order is: skip an empty title, check restriction by display name,
            // check security rights, then build the tab and its items.
            foreach (var appTab in tabs)
            {
                var strTabTitle = appTab.SettingName;

                if (strTabTitle.Length == 0)
                    continue;

                // The restriction lists are checked under a longer display name for two tabs, e.g.
                // a tab titled Lists is checked as "List Manager". The tab still keeps its
                // original title in the response.
                var dispTitle = strTabTitle;
                if (string.Equals(strTabTitle, "Lists", StringComparison.OrdinalIgnoreCase))
                {
                    dispTitle = "List Manager";
                }
                else if (string.Equals(strTabTitle, "Project Management", StringComparison.OrdinalIgnoreCase))
                {
                    dispTitle = "Project Plan Maintenance (Project Manager)";
                }

                if (IsEntityRestricted(dispTitle))
                {
                    continue;
                }

                // The id is the title with spaces removed, e.g. "Test Library" becomes
                // "TestLibrary"; it is used in hrefs and in the last-tab and last-sub-item
                // preference keys.
                var strId = strTabTitle.Replace(" ", string.Empty);

                var securityEntity = appTab.SecurityEntity;
                // A tab whose SecurityEntity expression fails HasSecurityRights is dropped along
                // with all its sub-items.
                if (!HasSecurityRights(securityEntity))
                    continue;

                var strHref = $"./?ProjId={projId}&Tab={strId}";

                var tab = new InitialPageConfigTab()
                {
                    Title = strTabTitle,
                    Id = strId,
                    Href = strHref,
                    Items = new List<InitialPageConfigTabItem>()
                };

                // Tab matching ignores case, but the sub-item match further down uses an ordinal,
                // case-sensitive comparison.
                if (string.Equals(strLastTab, strId, StringComparison.OrdinalIgnoreCase))
                    tab.Active = true;

                // With no stored sub-item for this tab, the tab row's FriendlyName is the default.
                // The value "SysPreference" maps to the id plus "Listing", e.g. "SetupListing".
                var strLastSubItem = _preferenceManager.GetLastSubItemByTab(strId, userId, projId);
                if (strLastSubItem.Length == 0)
                {
                    strLastSubItem = appTab.FriendlyName;

                    if (string.Equals(strLastSubItem, "SysPreference", StringComparison.OrdinalIgnoreCase))
                    {
                        strLastSubItem = $"{strId}Listing";
                    }
                }

                // Sub-items attach to a tab when ParentName equals the tab's original title,
                // ignoring case; the space-free id is not used here.
                foreach (var item in tabItemSubItems.Where(s => string.Equals(s.ParentName, strTabTitle, StringComparison.OrdinalIgnoreCase)))
                {
                    // The outer securityEntity variable is reused, so each sub-item is checked
                    // against its own expression only.
                    securityEntity = item.SecurityEntity;

                    var strSubItemName = item.SettingName;

                    if (strSubItemName.Length == 0)
                        continue;

                    if (!HasSecurityRights(securityEntity))
                        continue;

                    // Content lookups use lower-cased keys, e.g. sub-item "Defects" needs rows
                    // named defects_left and defects_main in any case.
                    var itemHref = $"./?ProjId={projId}&Tab={strId}&Form={strSubItemName}";
                    // A displayed sub-item with no _left or _main content row is skipped.
                    if (!contents.TryGetValue($"{strSubItemName}_left".ToLower(), out var left)
                        || !contents.TryGetValue($"{strSubItemName}_main".ToLower(), out var main))
                        continue;

                    var subItem = new InitialPageConfigTabItem()
                    {
                        Href = itemHref,
                        Id = strSubItemName,
                        Title = item.Value,
                        Logo = item.Icon,
                        Left = left,
                        Main = main,
                    };

                    // Only one sub-item can be active per tab unless two displayed sub-items share
                    // the stored name exactly.
                    if (strSubItemName == strLastSubItem)
                        subItem.Active = true;

                    tab.Items.Add(subItem);
                }

                // Hard-coded items apply only when no configured sub-item survived the content and
                // security checks.
                if (!tab.Items.Any()) // if there are no items - need to hardcode
                {
                    // The Setup tab's title becomes a gear icon in markup and carries a CSS class
                    // for a right-aligned dropdown, replacing the plain text title.
                    if (string.Equals(strTabTitle, "Setup", StringComparison.OrdinalIgnoreCase))
                    {
                        tab.Title = "<i title=\"\" class=\"fa fa-cog\"></i>";
                        tab.Cls = "settings-dropdown pull-right";

                        var setupItem = new InitialPageConfigTabItem()
                        {
                            Href = $".\\?ProjId={projId}&Tab=Setup&Form=Setup",
                            Id = "Setup",
                            Title = "Setup",
                            Logo = "",
                            Left = "logon.asp?WCI=tplpsEdgeLeft_Admin&FormName=Projects",
                            Main = "Logon.asp?WCI=tplSetupMain"
                        };

                        tab.Items.Add(setupItem);

                        var projectsItem = new InitialPageConfigTabItem()
                        {
                            Href = $".\\?ProjId={projId}&Tab=Setup&Form=SetupProjects",
                            Id = "Projects",
                            Left = "hidden",
                            Main = "setup.html?EntityCode=Projects&Action=listing",
                            Title = "Projects",
                            Logo = "",
                        };
                        // Active is set by comparing Title with the stored sub-item, so a stored
                        // value of "Projects" or "Integrations" marks that entry; the Setup entry
                        // is never marked active.
                        projectsItem.Active = projectsItem.Title == strLastSubItem;

                        tab.Items.Add(projectsItem);

                        // The password, SSO, system options and user entries are added only for
                        // security administrators, between Projects and Integrations.
                        if (isSecurityAdmin)
                        {
                            var passwordItem = new InitialPageConfigTabItem()
                            {
                                Href = $".\\?ProjId={projId}&Tab=Setup&Form=Passwords",
                                Id = "Passwords",
                                Left = "hidden",
                                Main = "setup.html?EntityCode=Passwords&Action=ManagePasswords",
                                Title = "Manage Passwords",
                                Logo = "",
                            };

                            tab.Items.Add(passwordItem);

                            var ssoItem = new InitialPageConfigTabItem()
                            {
                                Href = $".\\?ProjId={projId}&Tab=Setup&Form=SSOManagement",
                                Id = "SSO",
                                Left = "hidden",
                                Main = "setup.html?EntityCode=Passwords&Action=ManageSSO",
                                Title = "Manage SSO",
                                Logo = "",
                            };

                            tab.Items.Add(ssoItem);

                            var prefItem = new InitialPageConfigTabItem()
                            {
                                Href = $".\\?ProjId={projId}&Tab=Setup&Form=SystemPreferences",
                                Id = "SystemPreferences",
                                Left = "hidden",
                                Main = "setup.html?EntityCode=Setup&Action=SystemPreferences",
                                Title = "System Options",
                                Logo = "",
                            };

                            tab.Items.Add(prefItem);

                            var usersItem = new InitialPageConfigTabItem()
                            {
                                Href = $".\\?ProjId={projId}&Tab=Setup&Form=Persons",
                                Id = "Persons",
                                Left = "hidden",
                                Main = "setup.html?EntityCode=Persons&Action=listing",
                                Title = "Users",
                                Logo = "",
                            };

                            tab.Items.Add(usersItem);
                        }

                        var integItem = new InitialPageConfigTabItem()
                        {
                            Href = $".\\?ProjId={projId}&Tab=Setup&Form=Integrations",
                            Id = "Integrations",
                            Left = "hidden",
                            Main = "integrations.html",
                            Title = "Integrations",
                            Logo = "",
                        };

                        integItem.Active = integItem.Title == strLastSubItem;

                        tab.Items.Add(integItem);
                    }
                    else
                    {
                        // Any other tab with no sub-items gets one untitled entry built from the
                        // tab's own content rows. The dictionary indexer throws if either the
                        // _left or _main row for the title is missing.
                        var item = new InitialPageConfigTabItem()
                        {
                            Href = $"##{strTabTitle}",
                            Id = strTabTitle,
                            Title = string.Empty,
                            Logo = string.Empty,
                            Left = contents[$"{strTabTitle}_left".ToLower()],
                            Main = contents[$"{strTabTitle}_main".ToLower()],
                        };

                        tab.Items.Add(item);
                    }
                }

                response.Tabs.Add(tab);
            }

            return response;
        }

        /// <summary>
        /// Saves the tab id and, only when a tab is also given, the sub-item for that tab. These
        /// are the values GetInitialPageConfig reads back for the same user and project.
        /// </summary>
        public void Post(InitialPageLastTabPostRequest request)
        {
            ExecuteRequest(request, r =>
            {
                // A blank tab skips both saves, so a sub-item sent without a tab is ignored.
                if (!string.IsNullOrWhiteSpace(r.LastTab))
                {
                    _preferenceManager.SaveLastTab(r.LastTab, _requestContext.UserId, _requestContext.ProjId);

                    if (!string.IsNullOrWhiteSpace(r.LastSubItem))
                    {
                        _preferenceManager.SaveLastSubItemByTab(r.LastSubItem, r.LastTab, _requestContext.UserId, _requestContext.ProjId);
                    }
                }
            });
        }

        /// <summary>
        /// Rewrites a content URL whose start matches a known .asp page, ignoring case, keeping
        /// everything after the page name. E.g. "Listing.asp?Entity=Bugs" becomes
        /// "listing.html?Entity=Bugs"; the cut points 11 and 14 are the lengths of the matched page
        /// names.
        /// </summary>
        private string ReplaceAspToHtml(string url)
        {
            if (url.ToLower().StartsWith("listing.asp"))
                return "listing.html" + url.Substring(11);
            
            if (url.ToLower().StartsWith("reports.asp"))
                return "reports.html" + url.Substring(11);
            
            if (url.ToLower().StartsWith("dashboards.asp"))
                return "dashboards.html" + url.Substring(14);
            
            return url;
        }

        /// <summary>
        /// Evaluates a security expression recursively; a null expression grants access. The '|'
        /// check comes before '&amp;', so "A|B&amp;C" splits into "A" and "B&amp;C", with AND
        /// binding tighter than OR.
        /// </summary>
        private bool HasSecurityRights(string strSecurityEntity)
        {
            if (strSecurityEntity == null)
                return true;

            if (strSecurityEntity.Contains('|')) // "OR" rule
            {
                return strSecurityEntity.Split('|').Any(HasSecurityRights);
            }

            if (strSecurityEntity.Contains('&')) // "AND" rule
            {
                return strSecurityEntity.Split('&').All(HasSecurityRights);
            }

            // Entity=Right form, e.g. "Defects=Update", checks that access type on the named
            // entity. Any other right name, or more than one '=', yields false.
            if (strSecurityEntity.Contains('='))
            {
                var split = strSecurityEntity.Split('=').ToArray();

                if (split.Count() != 2)
                    return false;

                var strRight = split[1];

                if (string.Equals(strRight, "Read", StringComparison.OrdinalIgnoreCase))
                    return _securityProvider.HasAccess(EntityCodeUtilities.ToEntityCode(split[0]), AccessType.Read);
                
                if (string.Equals(strRight, "Add", StringComparison.OrdinalIgnoreCase))
                    return _securityProvider.HasAccess(EntityCodeUtilities.ToEntityCode(split[0]), AccessType.Add);
                
                if (string.Equals(strRight, "Update", StringComparison.OrdinalIgnoreCase))
                    return _securityProvider.HasAccess(EntityCodeUtilities.ToEntityCode(split[0]), AccessType.Update);
                
                if (string.Equals(strRight, "Delete", StringComparison.OrdinalIgnoreCase))
                    return _securityProvider.HasAccess(EntityCodeUtilities.ToEntityCode(split[0]), AccessType.Delete);
                
                return false;
            }

            // The plain names below are special cases checked before the generic rule: the admin
            // flag, two fixed entity codes and a role-name match.
            if (string.Equals(strSecurityEntity, "SecurityAdmin", StringComparison.OrdinalIgnoreCase))
                return _requestContext.IsSecurityAdmin;

            if (string.Equals(strSecurityEntity, "Shared Documents", StringComparison.OrdinalIgnoreCase))
                return _securityProvider.HasAccess(EntityCode.SharedDoc, AccessType.Read);

            if (string.Equals(strSecurityEntity, "Discussions", StringComparison.OrdinalIgnoreCase))
                return _securityProvider.HasAccess(EntityCode.Discussion, AccessType.Read);

            if (string.Equals(strSecurityEntity, "Lists", StringComparison.OrdinalIgnoreCase)) //Security Hack
            {
                // Any role matching Lists-<something>-Read grants access, e.g.
                // "Lists-Vendors-Read". A null role list yields false through GetValueOrDefault.
                return (_requestContext.Roles?.Any(x => Regex.IsMatch(x, "Lists-.+-Read", RegexOptions.IgnoreCase))).GetValueOrDefault();
            }

            // Releases is denied outright when restricted; otherwise it falls through to the
            // generic Read check like any other name.
            if (string.Equals(strSecurityEntity, "Releases", StringComparison.OrdinalIgnoreCase) && IsEntityRestricted(strSecurityEntity))
                return false;

            // Any other name is converted to an entity code and needs Read access.
            return _securityProvider.HasAccess(EntityCodeUtilities.ToEntityCode(strSecurityEntity), AccessType.Read);
        }

        /// <summary>
        /// Decides whether a named entity is hidden for the current department. The two bulletin
        /// names are always restricted; other names are searched in two preference lists.
        /// </summary>
        private bool IsEntityRestricted(string strRestrEntity)
        {
            if (string.Equals(strRestrEntity, "Manage company bulletins", StringComparison.OrdinalIgnoreCase)
                || string.Equals(strRestrEntity, "Manage project bulletins", StringComparison.OrdinalIgnoreCase))
            {
                return true; // restricted
            }

            // The lists are matched as bracketed, lower-cased substrings, e.g. "Test Hosts" is
            // found when either list contains "[test hosts]" in any case.
            var strRestrictedEntityCode = $"[{strRestrEntity}]".ToLower();
            
            if (_preferenceManager.GetRestrictedEntities(_requestContext.DeptId).ToLower().Contains(strRestrictedEntityCode))
            {
                return true;
            }
            
            if (_preferenceManager.GetEditionRestrictedEntities(_requestContext.DeptId).ToLower().Contains(strRestrictedEntityCode))
            {
                return true;
            }
            
            // The five test-related names also count as restricted whenever Test Library is. The
            // recursion stops after one level because Test Library is not among those five.
            return (string.Equals(strRestrEntity, "Test Automations", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(strRestrEntity, "Test Hosts", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(strRestrEntity, "Test Schedules", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(strRestrEntity, "Test Runs", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(strRestrEntity, "Test Versioning", StringComparison.OrdinalIgnoreCase)
                    ) && IsEntityRestricted("Test Library");
        }


        /// <summary>
        /// Like the other Get, the request object is ignored and the data comes from the request
        /// context and stored settings.
        /// </summary>
        public AboutPageResponse Get(AboutPageGetRequest request)
        {
            return ExecuteRequest(request, r => GetAboutPageData());
        }

        /// <summary>
        /// Entries are added in a fixed order: version, edition, department id, project count and
        /// limit, user count and limit, licenses, expiration. Only the expiration entry is always
        /// present; each other entry depends on its own check.
        /// </summary>
        private AboutPageResponse GetAboutPageData()
        {
            var response = new AboutPageResponse()
            {
                Values = new List<AboutPageValue>()
            };


            // The version is read from the informational version attribute of the running
            // assembly; without that attribute no Version entry is added.
            var assembly = Assembly.GetExecutingAssembly();
            var productVer = assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion;
            if (productVer != null)
            {
                string keyEdition;

                // The edition label appended to the version depends only on the app code, ignoring
                // case; any unlisted code gets "special".
                switch (_globalSettingsProvider.AppCode.ToLower())
                {
                    case "agsp":
                        keyEdition = "SaaS";
                        break;
                    case "agspent":
                        keyEdition = "On-Prem";
                        break;
                    default:
                        keyEdition = "special";
                        break;
                }

                var version = new AboutPageValue()
                {
                    Caption = "Version",
                    Value = $"{productVer} {keyEdition}"
                };

                response.Values.Add(version);
            }


            var editionTitle = _preferenceManager.GetEditionTitle(_requestContext.DeptId);
            if (!string.IsNullOrEmpty(editionTitle))
            {
                var edition = new AboutPageValue()
                {
                    Caption = "Edition",
                    Value = editionTitle
                };

                response.Values.Add(edition);
            }

            // The department id is shown as text unless it equals one excluded value.
            var deptId = _requestContext.DeptId.ToString();
            if (!string.IsNullOrEmpty(deptId) && deptId != "8162")
            {
                var department = new AboutPageValue()
                {
                    Caption = "Department Id",
                    Value = deptId
                };

                response.Values.Add(department);
            }

            // Counts are shown only when greater than zero.
            var totalProjects = _departmentManager.GetProjectsCount(_requestContext.DeptId);
            if (totalProjects > 0)
            {
                var project = new AboutPageValue()
                {
                    Caption = "Projects",
                    Value = $"{totalProjects}"
                };

                response.Values.Add(project);
            }

            // The maximum-projects and maximum-users entries appear only when an edition title
            // exists; a limit of zero or less is shown as "Unlimited".
            if (!string.IsNullOrEmpty(editionTitle))
            {
                var maxProjects = _preferenceManager.GetEditionMaxProjectsCount(_requestContext.DeptId);
                var maxProject = new AboutPageValue()
                {
                    Caption = "Maximum Projects",
                    Value = maxProjects > 0 ? $"{maxProjects}" : "Unlimited"
                };

                response.Values.Add(maxProject);
            }

            var totalUsers = _departmentManager.GetPersonsCount(_requestContext.DeptId);
            if (totalUsers > 0)
            {
                var person = new AboutPageValue()
                {
                    Caption = "Users",
                    Value = $"{totalUsers}"
                };
                
                response.Values.Add(person);
            }

            if (!string.IsNullOrEmpty(editionTitle))
            {
                var maxUsers = _preferenceManager.GetEditionMaxUsersCount(_requestContext.DeptId);
                var maxUser = new AboutPageValue()
                {
                    Caption = "Maximum Users",
                    Value = maxUsers > 0 ? $"{maxUsers}" : "Unlimited"
                };
                
                response.Values.Add(maxUser);
            }

            // The license count is passed through as text and omitted when null or empty.
            var totalNumberOfLicenses = _departmentManager.GetNumberOfLicenses(_requestContext.DeptId);
            if (!string.IsNullOrEmpty(totalNumberOfLicenses))
            {
                var numberOfLicense = new AboutPageValue()
                {
                    Caption = "Number of Licenses",
                    Value = totalNumberOfLicenses
                };

                response.Values.Add(numberOfLicense);
            }

            // Only the first POC_eval validation row for the current app code is read; its
            // Description holds the expiration date as text.
            var validation = _validationManager
                .GetCollection(x => x.ValidationType == "POC_eval" && x.AppCode == _globalSettingsProvider.AppCode)
                .FirstOrDefault();

            var expirationDate = DateTime.MaxValue;
            // TryParse sets its out value to the default date on failure, so it is reset here. A
            // missing row or an unparseable description both end as MaxValue.
            if (validation != null && !DateTime.TryParse(validation.Description, out expirationDate))
            {
                expirationDate = DateTime.MaxValue;
            }

            // MaxValue is shown as "Unlimited"; any other date goes through the date formatting
            // helper.
            var expDate = new AboutPageValue()
            {
                Caption = "License Expiration Date",
                Value = expirationDate == DateTime.MaxValue ? "Unlimited" : $"{_dateTimeFormattedHelper.GetFormattedValueForDateProp(expirationDate)}"
            };
            response.Values.Add(expDate);

            return response;
        }

    }
}
