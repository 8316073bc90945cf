/*
 * Builds the option lists a report designer needs: projects, releases, saved filters, linkable
 * entity types and selectable report fields. Each public Get overload runs its work through
 * ExecuteRequest from the base class, passing either a lambda or GetReportFields. Department, user
 * and project come from the shared request context, and the all-projects flags on a request switch
 * project-scoped lookups to project id 0. Test runs are treated as projects for the project and
 * filter lookups, and several lists start with fixed entries such as "All Projects" or "(No
 * Filter)". Total and Count in every response equal the item count, and only the project, release
 * and filter responses are passed to the unicode helper's Decode.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Reports;
using ralbeRio.Service.Entity.Reports.FieldValues;
using ResultSetMetadata = ralbeRio.Service.Entity.Common.ResultSetMetadata;

namespace ralbeRio.Service.Reports
{
    /// <summary>
    /// Keeps no per-call state of its own, only readonly references to collaborators, so the
    /// department, user and project of each call are read from the request context inside each
    /// handler.
    /// </summary>
    public class ReportFieldValuesService : SecureRequestServiceBase
    {
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IUnicodeHelper _unicodeHelper;
        private readonly IProjectManager _projectManager;
        private readonly IReleaseManager _releaseManager;
        private readonly IFilterManager _filterManager;
        private readonly IMetadataManager _metadataManager;
        private readonly ISecurityProvider _securityProvider;
        private readonly IValidationManager _validationManager;
        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        private readonly IPreferenceManager _preferenceManager;
        private readonly ICustomFieldManager _customFieldManager;

        /// <summary>
        /// Hands the security, context, notification and caching dependencies to the base class and
        /// keeps the managers and helpers that the handlers below call directly.
        /// </summary>
        public ReportFieldValuesService(
            ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            IQacServiceCache qacServiceCache,
            ICachingContext cachingContext,
            IUnicodeHelper unicodeHelper,
            IProjectManager projectManager,
            IReleaseManager releaseManager,
            IFilterManager filterManager,
            IMetadataManager metadataManager,
            ISecurityProvider securityProvider,
            IValidationManager validationManager,
            IGlobalSettingsProvider globalSettingsProvider,
            IPreferenceManager preferenceManager,
            ICustomFieldManager customFieldManager) : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _requestContext = requestContext;
            _unicodeHelper = unicodeHelper;
            _projectManager = projectManager;
            _releaseManager = releaseManager;
            _filterManager = filterManager;
            _metadataManager = metadataManager;
            _securityProvider = securityProvider;
            _validationManager = validationManager;
            _globalSettingsProvider = globalSettingsProvider;
            _preferenceManager = preferenceManager;
            _customFieldManager = customFieldManager;
        }

        /// <summary>
        /// Returns the projects the current user can access for the requested entity type, active
        /// projects first and then by name, each with its id as the value. For example, with an
        /// inactive project A and an active project B the list is All Projects, All Active
        /// Projects, B, A, giving Total 4.
        /// </summary>
        public ComboboxResponse Get(ReportProjectsRequest request)
        {
            return ExecuteRequest(request,
                r =>
                {
                    var deptId = _requestContext.DeptId;
                    var userId = _requestContext.UserId;
                    var entityCode = EntityCodeUtilities.ToEntityCode(r.EntityCode);
                    // Test runs have no project access rules of their own here, so access is
                    // checked as for projects.
                    if (entityCode == EntityCode.TestRun)
                    {
                        entityCode = EntityCode.Project;
                    }

                    var projects = _projectManager.GetProjectsWithEntityAccess(entityCode, deptId, userId).OrderByDescending(x => x.IsActive).ThenBy(x => x.ProjName);
                    var projectComboboxItems = new List<ComboboxItem>();

                    // The comparison with true means a null flag behaves like false, so the two
                    // fixed entries with values "0" and "-1" are added unless skipping is asked
                    // for explicitly.
                    if (r.SkipAllProjects != true)
                    {
                        projectComboboxItems.Add(new ComboboxItem { Value = "0", Caption = "All Projects", IsActive = true });
                        projectComboboxItems.Add(new ComboboxItem { Value = "-1", Caption = "All Active Projects", IsActive = true });
                    }

                    projectComboboxItems.AddRange(projects.Select(x => new ComboboxItem { Value = x.Id.ToString(), Caption = x.ProjName, IsActive = x.IsActive } ).ToList());

                    var response = new ComboboxResponse { Total = projectComboboxItems.Count, Count = projectComboboxItems.Count, Items = projectComboboxItems };
                    // Decode runs after Total and Count are set, and it works on the whole
                    // response object.
                    _unicodeHelper.Decode(response);

                    return response;
                });
        }

        /// <summary>
        /// Returns release options: three fixed entries unless SkipAllReleases is set, followed by
        /// the actual releases when the request is not for all projects or all active projects.
        /// </summary>
        public ComboboxResponse Get(ReportReleasesRequest request)
        {
            return ExecuteRequest(request,
                r =>
                {
                    var result = new List<ComboboxItem>();
                    if (!r.SkipAllReleases)
                    {
                        result.AddRange(new List<ComboboxItem>
                        {
                            new ComboboxItem
                            {
                                // The three fixed entries carry these numbers as strings and are
                                // placed before any real release ids.
                                Value = 9999999.ToString(),
                                Caption = "All Releases",
                                IsActive = true
                            },
                            new ComboboxItem
                            {
                                Value = 9999998.ToString(),
                                Caption = "All Active Releases",
                                IsActive = true
                            },
                            new ComboboxItem
                            {
                                Value = 9999997.ToString(),
                                Caption = "All Inactive Releases",
                                IsActive = true
                            }
                        });
                    }

                    // When either all-projects flag is set, only the fixed entries are returned,
                    // or an empty list if they were skipped too.
                    if (!r.AllProjects && !r.AllActiveProjects)
                    {
                        // Only the id, both name forms and the active flag are requested. Sorting
                        // uses FullReleaseName but the caption shows FullReleaseNameWithFolder, so
                        // the displayed order follows the name without the folder.
                        var releases = _releaseManager.GetCollection(null, null, null,
                            new List<IFieldParam<Release>>
                            {
                                new FieldParam<Release> { Field = x => x.Id },
                                new FieldParam<Release> { Field = x => x.FullReleaseName },
                                new FieldParam<Release> { Field = x => x.FullReleaseNameWithFolder },
                                new FieldParam<Release> { Field = x => x.IsActive }
                            }).OrderByDescending(x => x.IsActive).ThenBy(x => x.FullReleaseName);
                        result.AddRange(releases.Select(x => new ComboboxItem
                        {
                            Value = x.Id.ToString(),
                            Caption = x.FullReleaseNameWithFolder,
                            IsActive = x.IsActive
                        }).ToList());
                    }

                    var response = new ComboboxResponse { Total = result.Count, Count = result.Count, Items = result };
                    _unicodeHelper.Decode(response);

                    return response;
                });
        }

        /// <summary>
        /// Returns the saved filters usable for the entity type, always led by a "(No Filter)"
        /// entry with value "0".
        /// </summary>
        public ComboboxResponse Get(ReportFiltersRequest request)
        {
            return ExecuteRequest(request,
                r =>
                {
                    var entityCode = r.EntityCode;
                    // A project id of 0 asks the filter manager for filters not tied to the
                    // current project when the report spans all projects.
                    var projId = r.AllProjects || r.AllActiveProjects ? 0 : _requestContext.ProjId;
                    var deptId = _requestContext.DeptId;
                    var userId = _requestContext.UserId;

                    // The entity code stays a string here, so test runs are matched by name,
                    // case-insensitively, before being mapped to projects.
                    if (string.Equals(entityCode, EntityCode.TestRun.ToString(), StringComparison.CurrentCultureIgnoreCase))
                    {
                        entityCode = EntityCode.Project.ToString();
                    }

                    // Reserved filters are left out and the rest are sorted by title, so the "(No
                    // Filter)" entry added first stays at the top.
                    var filters = _filterManager.GetFilters(entityCode, projId, deptId, userId)
                        .Where(x => !ReservedFilters.IsFilterReserved(x))
                        .OrderBy(x => x.Title);
                    // The "(No Filter)" entry is marked as a private filter type so that every
                    // item carries a Type value.
                    var reportFilters = new List<ComboboxItem>
                    {
                        new ComboboxItem
                        {
                            Value = "0",
                            Caption = "(No Filter)",
                            Type = FilterType.Private.ToString()
                        }
                    };
                    reportFilters.AddRange(filters.Select(x => new ComboboxItem
                    {
                        Value = x.Id.ToString(),
                        Caption = x.Title,
                        Type = x.AccessType.ToString()
                    }).ToList());

                    var response = new ComboboxResponse { Total = reportFilters.Count, Count = reportFilters.Count, Items = reportFilters };
                    _unicodeHelper.Decode(response);

                    return response;                    
                });
        }

        /// <summary>
        /// All field-list work happens in GetReportFields, which ExecuteRequest calls with the
        /// request.
        /// </summary>
        public ReportFieldCollectionResponse Get(ReportFieldsRequest request)
        {
            return ExecuteRequest(request, GetReportFields);
        }

        /// <summary>
        /// Returns the entity types a report can link to, sorted by caption; this response is not
        /// decoded.
        /// </summary>
        public ComboboxResponse Get(ReportLinkedItemsRequest request)
        {
            return ExecuteRequest(request,
                r =>
                {
                    var reportsLinkItems = new List<ComboboxItem>();

                    var entityCode = EntityCodeUtilities.ToEntityCode(r.EntityCode);
                    // Entity types with no entry in the allowed-links table get no regular links,
                    // but can still receive the list, ad hoc and test step entries below.
                    if (AllowedEntityCodeLinks.AllowedLinks.ContainsKey(entityCode))
                    {
                        foreach (var link in AllowedEntityCodeLinks.AllowedLinks[entityCode])
                        {
                            // Each link needs read access for the current user, and Activity is
                            // always left out even when it is readable.
                            if (_securityProvider.HasAccess(link, AccessType.Read)
                                && link != EntityCode.Activity)
                            {
                                reportsLinkItems.Add(new ComboboxItem
                                {
                                    Value = link.ToString(),
                                    Caption = EntityCodeUtilities.GetUserFriendlyEntityNamePlural(link)
                                });
                            }
                        }
                    }

                    // Entity types in the list-linking set get a single "Lists" entry backed by
                    // ListData.
                    if (AllowedEntityCodeLinks.AllowedToLinkLists.Any(x => x == entityCode))
                    {
                        reportsLinkItems.Add(new ComboboxItem
                        {
                            Value = EntityCode.ListData.ToString(),
                            Caption = "Lists"
                        });
                    }

                    // The four ad hoc entries are added whenever the flag is set, without the
                    // read-access check applied to regular links.
                    if (r.AdHocRelease)
                    {
                        reportsLinkItems.Add(new ComboboxItem
                        {
                            Value = EntityCode.AdhocRelease.ToString(),
                            Caption = EntityCodeUtilities.GetUserFriendlyEntityNamePlural(EntityCode.AdhocRelease)
                        }); 
                        reportsLinkItems.Add(new ComboboxItem
                        {
                            Value = EntityCode.AdhocRelDetail.ToString(),
                            Caption = EntityCodeUtilities.GetUserFriendlyEntityNamePlural(EntityCode.AdhocRelDetail)
                        });
                        reportsLinkItems.Add(new ComboboxItem
                        {
                            Value = EntityCode.AdhocReqCoverage.ToString(),
                            Caption = EntityCodeUtilities.GetUserFriendlyEntityNamePlural(EntityCode.AdhocReqCoverage)
                        });
                        reportsLinkItems.Add(new ComboboxItem
                        {
                            Value = EntityCode.AdhocReqDetail.ToString(),
                            Caption = EntityCodeUtilities.GetUserFriendlyEntityNamePlural(EntityCode.AdhocReqDetail)
                        });
                    }

                    // Test runs can also link to test step data, which has a fixed caption.
                    if (entityCode == EntityCode.TestRun)
                    {
                        reportsLinkItems.Add(new ComboboxItem
                        {
                            Value = EntityCode.TestStepData.ToString(),
                            Caption = "Test Step Data"
                        });
                    }

                    // Sorting by caption puts items in alphabetical order for display, whatever
                    // order they were added in.
                    reportsLinkItems = reportsLinkItems.OrderBy(x => x.Caption).ToList();
                    return new ComboboxResponse { Total = reportsLinkItems.Count, Count = reportsLinkItems.Count, Items = reportsLinkItems };
                });

        }

        /// <summary>
        /// Builds the selectable fields for an entity: base metadata fields, extra custom fields,
        /// fixed extras, then optional time-in-status fields placed in front of the sorted list.
        /// </summary>
        private ReportFieldCollectionResponse GetReportFields(ReportFieldsRequest r)
        {
            var entityCode = EntityCodeUtilities.ToEntityCode(r.EntityCode);
            var projId = r.AllProjects || r.AllActiveProjects ? 0 : _requestContext.ProjId;
            var deptId = _requestContext.DeptId;
            var userId = _requestContext.UserId;

            IEnumerable<Metadata> enumerable;
            // Forms whose name starts with "RunDetailsBy" use test coverage fields; a null
            // FormName falls through the null-coalescing check to the project fields for the
            // entity and project.
            enumerable = r.FormName?.StartsWith("RunDetailsBy", StringComparison.CurrentCultureIgnoreCase) ?? false
                ? (IEnumerable<Metadata>)_metadataManager.GetTestCoverageFields(entityCode)
                : _metadataManager.GetProjectFields(entityCode, projId);
            var results = new List<ReportFieldDto>();
            // Metadata Name becomes the field value and Caption the display text.
            var reportFieldsResults = enumerable.Select(x => new ReportFieldDto { Value = x.Name, Caption = x.Caption }).ToList();

            // For test runs, test custom fields chosen in the run preferences are added as
            // "Custom" plus their number, so a test custom field numbered 3 becomes "Custom3" with
            // its own name as caption.
            if (entityCode == EntityCode.TestRun)
            {
                var testCustomsInRun = _preferenceManager.GetTestCustomsInTestRun(projId, deptId);
                var customFields = _customFieldManager.GetCustomFields(EntityCode.Test);
                reportFieldsResults.AddRange(customFields.Where(x => testCustomsInRun.Contains(x.Number)).Select(x =>
                    new ReportFieldDto
                    {
                        Value = $"Custom{x.Number}",
                        Caption = x.Name
                    }));
            }

            // Across several projects, a custom field is offered once per name, and only if every
            // allowed project that defines it with its own caption agrees on caption and field
            // type. For example, if Custom1 is "Severity" of the same type in two projects it is
            // added; if one project calls it "Priority" it is dropped.
            if (projId == 0)
            {
                var allAllowedProjects = _projectManager.GetAllowedProjects(deptId, userId, onlyActive: r.AllActiveProjects);
                // Only active projects are considered when AllActiveProjects is set; metadata
                // whose caption equals its name is excluded before grouping.
                foreach (var customMetadataGroup in
                    _metadataManager
                        .GetCollection(x => allAllowedProjects.Select(p => p.Id).Contains(x.ProjectId) && x.Name.StartsWith("Custom") && x.Name != x.Caption && x.EntityCode == entityCode.ToString())
                        .GroupBy(x => x.Name))
                {
                    var firstItem = customMetadataGroup.First();
                    if (customMetadataGroup.All(x =>
                            x.Name == firstItem.Name && x.Caption == firstItem.Caption && x.IntFieldType == firstItem.IntFieldType))
                    {
                        reportFieldsResults.Add(new ReportFieldDto
                        {
                            Value = firstItem.Name,
                            Caption = firstItem.Caption
                        }
                        );
                    }
                }
            }

            // The explicit comparison with false means these extras are added only when status
            // fields are not requested.
            if (r.WithStatusFields == false)
            {
                if (r.FormName?.StartsWith("RunDetailsBy", StringComparison.CurrentCultureIgnoreCase) != true)
                {
                    // The value is checked case-insensitively so an existing ProjName or AllNotes
                    // field from metadata is not listed twice.
                    if (!reportFieldsResults.Any(x => string.Equals(x.Value, "ProjName", StringComparison.CurrentCultureIgnoreCase)))
                    {
                        reportFieldsResults.Add(new ReportFieldDto { Value = "ProjName", Caption = "Project" });
                    }

                    if (!reportFieldsResults.Any(x => string.Equals(x.Value, "AllNotes", StringComparison.CurrentCultureIgnoreCase)))
                    {
                        reportFieldsResults.Add(new ReportFieldDto { Value = "AllNotes", Caption = "All Notes" });
                    }
                }
            }

            if (entityCode == EntityCode.TestRun)
            {
                // Any field whose value starts with "TestRunResult", in any letter case, is
                // removed for test runs; fields with a null value are kept.
                reportFieldsResults.RemoveAll(x => x.Value?.StartsWith("TestRunResult", true, CultureInfo.CurrentCulture) == true);
            }
            // Tests get two fields that show steps and expected results with called test steps
            // expanded; these are added with no check for an existing entry.
            if (entityCode == EntityCode.Test)
            {
                reportFieldsResults.Add(new ReportFieldDto { Value = "StepsExpanded", Caption = "Steps (Expand call test steps)" });
                reportFieldsResults.Add(new ReportFieldDto { Value = "ExpectedResultExpanded", Caption = "Expected Result (Expand call test steps)" });
            }
            // Sorting happens before the status fields are built, so those fields always stay
            // ahead of the alphabetical list.
            reportFieldsResults = reportFieldsResults.OrderBy(x => x.Caption).ToList();

            // Time-in-status fields need a single project, so with an all-projects request and
            // status fields requested, neither these fields nor the ProjName and AllNotes extras
            // are added.
            if (r.WithStatusFields && projId != 0)
            {
                var appCode = _globalSettingsProvider.AppCode;
                var validationType = "BugStatus";
                // One field per bug-status validation of this application and project, ordered by
                // code. For codes Closed and Open the list begins __TimeInClosed, __TimeInOpen,
                // then the total field __TimeIn.
                var validationStatusesTimeIn =
                    _validationManager.GetCollection(x => x.AppCode == appCode && x.ProjectId == projId && x.ValidationType == validationType)
                        .OrderBy(x => x.Code).Select(v => new ReportFieldDto
                        {
                            Value = $"__TimeIn{v.Code}",
                            Caption = $"Time In {v.Code}"
                        });
                results.AddRange(validationStatusesTimeIn);
                results.Add(new ReportFieldDto { Value = "__TimeIn", Caption = "Total Time" });
            }

            results.AddRange(reportFieldsResults);

            // Count and Total both equal the full number of fields returned, status fields
            // included.
            return new ReportFieldCollectionResponse
            {
                Results = results,
                Metadata = new CollectionResponseMetadata
                {
                    ResultSet = new ResultSetMetadata
                    {
                        Count = results.Count,
                        Total = results.Count
                    }
                }
            };
        }
    }
}
