/*
 * Returns a fixed layout for three report listing screens (reports, saved reports and shared
 * reports), each as a section holding a toolbar list, a row action list and a column list. Get
 * builds the three toolbars and three action lists inline, takes the three column lists from the
 * private helpers, and packs everything into one response inside the callback given to
 * ExecuteRequest. The class holds no fields of its own, so calls share no state and need no order.
 * Each helper builds a new list every time it runs. The three column lists share the same first
 * five columns and differ only in the Actions width and the sixth column.
 */
#region

using System.Collections.Generic;
using ralbeRio.Service.Entity.Reports.Config;
using ralbeRio.Service.Entity.Reports;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ralbeRio.Service.Contracts;

#endregion

namespace ralbeRio.Service.Reports
{
    /// <summary>
    /// Describes the three report listing screens: the columns, the toolbars and the row actions
    /// for reports, saved reports and shared reports.
    /// </summary>
    public class ReportConfigService : SecureRequestServiceBase
    {
        #region Constructors

        /// <summary>
        /// Stores nothing in this class; the five dependencies are handed unchanged, in the same
        /// order, to the base constructor.
        /// </summary>
        public ReportConfigService(ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext, IQacServiceCache qacServiceCache, ICachingContext cachingContext)
            : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
        }

        #endregion

        #region Get

        /// <summary>
        /// Builds the whole configuration on every call; nothing here reads the request or any
        /// stored data.
        /// </summary>
        public ReportListingConfigResponse Get(ReportConfigGetRequest request)
        {
            // The lambda parameter r is never read, so the response built inside does not depend
            // on anything the request carries.
            return ExecuteRequest(request, r =>
            {
                // toolbar items
                var reportListingReportsToolBar = new List<ReportListingConfigToolbar>()
                {
                    new ReportListingConfigToolbar
                    {
                        // Each listing has exactly one toolbar, of type caption. These type and
                        // position values are plain strings rather than constants, so the compiler
                        // does not check them against any set of known values, and a misspelling
                        // builds without error.
                        Type = "caption",
                        Items = new List<ReportListingConfigToolbarItem>
                        {
                            new ReportListingConfigToolbarItem
                            {
                                // Items keep their list order: the title on the left, then addnew
                                // and shareaction on the right. Only the reports listing gets add
                                // and share buttons in its toolbar.
                                Type = "listingtitle",
                                Position = "left"
                            },
                            new ReportListingConfigToolbarItem
                            {
                                Type = "addnew",
                                Position = "right"
                            },
                            new ReportListingConfigToolbarItem
                            {
                                Type = "shareaction",
                                Position = "right"
                            }
                        }
                    }
                };

                // Used for saved reports. Its content matches the shared reports toolbar, but it
                // is a separate list, so changing one listing does not change the other.
                var reportListingCommonToolBar = new List<ReportListingConfigToolbar>()
                {
                    new ReportListingConfigToolbar
                    {
                        // Saved reports get only the listing title in their toolbar. Sharing a
                        // saved report is offered through its shareaction row action instead of a
                        // toolbar button.
                        Type = "caption",
                        Items = new List<ReportListingConfigToolbarItem>
                        {
                            new ReportListingConfigToolbarItem
                            {
                                Type = "listingtitle",
                                Position = "left"
                            }
                        }
                    }
                };

                // Shared reports show only the listing title.
                var reportListingSharedReportsToolBar = new List<ReportListingConfigToolbar>()
                {
                    new ReportListingConfigToolbar
                    {
                        Type = "caption",
                        Items = new List<ReportListingConfigToolbarItem>
                        {
                            new ReportListingConfigToolbarItem
                            {
                                Type = "listingtitle",
                                Position = "left"
                            }
                        }
                    }
                };

                //actions
                var reportsActions = new List<ReportListingConfigAction> {new ReportListingConfigAction {Type = "addaction"}};
                // Saved reports have four actions, so their Actions column is wider than the
                // reports column (110 against 80). Shared reports have two actions but keep the
                // same width.
                var savedReportsActions = new List<ReportListingConfigAction>
                {
                    new ReportListingConfigAction {Type = "editaction"},
                    new ReportListingConfigAction {Type = "deleteaction"},
                    new ReportListingConfigAction {Type = "runaction"},
                    new ReportListingConfigAction {Type = "shareaction"}
                };
                // Shared reports can only be run or shared. Edit and delete are left out.
                var sharedReportsActions = new List<ReportListingConfigAction>
                {
                    new ReportListingConfigAction {Type = "runaction"},
                    new ReportListingConfigAction {Type = "shareaction"}
                };

                // columns
                var reportsColumns = GetReportColumns();
                // Each helper call returns a freshly built list, so the three sections never hold
                // the same column objects, even though their first five columns carry equal
                // values.
                var savedReportsColumns = GetSavedReportColumns();
                var sharedReportsColumns = GetSharedReportColumns();

                // Each section pairs one listing's actions, columns and toolbar. Reports get the
                // single addaction with an 80-wide Actions column. Saved reports get four actions
                // with reportListingCommonToolBar. Shared reports get two actions with their own
                // toolbar list of identical content, and both of these have a 110-wide Actions
                // column.
                return new ReportListingConfigResponse
                {
                    Reports = new ReportListingConfigSection
                    {
                        Actions = reportsActions,
                        Columns = reportsColumns,
                        ToolBars = reportListingReportsToolBar
                    },
                    SavedReports = new ReportListingConfigSection
                    {
                        Actions = savedReportsActions,
                        Columns = savedReportsColumns,
                        ToolBars = reportListingCommonToolBar
                    },
                    SharedReports = new ReportListingConfigSection
                    {
                        Actions = sharedReportsActions,
                        Columns = sharedReportsColumns,
                        ToolBars = reportListingSharedReportsToolBar
                    }
                };
            });
        }

        /// <summary>
        /// Report Name is 300 wide and the other data columns 200; no column is sortable.
        /// </summary>
        private List<ReportListingConfigColumn> GetReportColumns()
        {
            // Columns appear in list order: Actions, Report Name, Type, Project, Release. Name and
            // Type are stored as text by calling ToString on ReportListingColumn and FieldTypes
            // members. Project and Release are typed MultiSelect, the others Text or Action. The
            // widths here total 80 + 300 + 3 × 200 = 980.
            return new List<ReportListingConfigColumn>
            {
                new ReportListingConfigColumn
                {
                    // This 80 is the only value in the first five columns that differs from the
                    // other two helpers, which use 110.
                    Caption = "Actions",
                    Name = ReportListingColumn.Action.ToString(),
                    Sortable = false,
                    Type = ZALNETIA.Common.Constants.FieldTypes.Action.ToString(),
                    Width = 80
                },
                new ReportListingConfigColumn
                {
                    Caption = "Report Name",
                    Name = ReportListingColumn.ReportName.ToString(),
                    Sortable = false,
                    Type = ZALNETIA.Common.Constants.FieldTypes.Text.ToString(),
                    Width = 300
                },
                new ReportListingConfigColumn
                {
                    Caption = "Type",
                    Name = ReportListingColumn.Type.ToString(),
                    Sortable = false,
                    Type = ZALNETIA.Common.Constants.FieldTypes.Text.ToString(),
                    Width = 200
                },
                new ReportListingConfigColumn
                {
                    Caption = "Project",
                    Name = ReportListingColumn.ProjectName.ToString(),
                    Sortable = false,
                    Type = ZALNETIA.Common.Constants.FieldTypes.MultiSelect.ToString(),
                    Width = 200
                },
                new ReportListingConfigColumn
                {
                    Caption = "Release",
                    Name = ReportListingColumn.ReleaseName.ToString(),
                    Sortable = false,
                    Type = ZALNETIA.Common.Constants.FieldTypes.MultiSelect.ToString(),
                    Width = 200
                }
            };
        }

        /// <summary>
        /// Adds a Last Run date column to the report columns, with a wider Actions column.
        /// </summary>
        private List<ReportListingConfigColumn> GetSavedReportColumns()
        {
            // The first five columns repeat GetReportColumns value for value except the Actions
            // width. A change to any of these shared columns, such as the Report Name width or
            // caption, has to be made in all three helpers to keep the screens consistent. The
            // widths here total 110 + 300 + 4 × 200 = 1210.
            return  new List<ReportListingConfigColumn>
            {
                new ReportListingConfigColumn
                {
                    // This is 110 here against 80 in GetReportColumns, and it is the only
                    // difference among the first five columns.
                    Caption = "Actions",
                    Name = ReportListingColumn.Action.ToString(),
                    Sortable = false,
                    Type = ZALNETIA.Common.Constants.FieldTypes.Action.ToString(),
                    Width = 110
                },
                new ReportListingConfigColumn
                {
                    Caption = "Report Name",
                    Name = ReportListingColumn.ReportName.ToString(),
                    Sortable = false,
                    Type = ZALNETIA.Common.Constants.FieldTypes.Text.ToString(),
                    Width = 300
                },
                new ReportListingConfigColumn
                {
                    Caption = "Type",
                    Name = ReportListingColumn.Type.ToString(),
                    Sortable = false,
                    Type = ZALNETIA.Common.Constants.FieldTypes.Text.ToString(),
                    Width = 200
                },
                new ReportListingConfigColumn
                {
                    Caption = "Project",
                    Name = ReportListingColumn.ProjectName.ToString(),
                    Sortable = false,
                    Type = ZALNETIA.Common.Constants.FieldTypes.MultiSelect.ToString(),
                    Width = 200
                },
                new ReportListingConfigColumn
                {
                    Caption = "Release",
                    Name = ReportListingColumn.ReleaseName.ToString(),
                    Sortable = false,
                    Type = ZALNETIA.Common.Constants.FieldTypes.MultiSelect.ToString(),
                    Width = 200
                },
                new ReportListingConfigColumn
                {
                    Caption = "Last Run",
                    Name = ReportListingColumn.DateLastRun.ToString(),
                    Sortable = false,
                    Type = ZALNETIA.Common.Constants.FieldTypes.DateTime.ToString(),
                    Width = 200
                }
            };
        }

        /// <summary>
        /// Adds an Owner column in place of Last Run, so viewers can see who shared the report.
        /// </summary>
        private List<ReportListingConfigColumn> GetSharedReportColumns()
        {
            // The first five columns match GetSavedReportColumns exactly, including the 110
            // Actions width, so both six-column screens total 1210. Only the sixth column differs:
            // Owner, named from UserName and typed Text, takes the place of Last Run, which is
            // named from DateLastRun and typed DateTime.
            return new List<ReportListingConfigColumn>
            {
                new ReportListingConfigColumn
                {
                    Caption = "Actions",
                    Name = ReportListingColumn.Action.ToString(),
                    Sortable = false,
                    Type = ZALNETIA.Common.Constants.FieldTypes.Action.ToString(),
                    Width = 110
                },
                new ReportListingConfigColumn
                {
                    Caption = "Report Name",
                    Name = ReportListingColumn.ReportName.ToString(),
                    Sortable = false,
                    Type = ZALNETIA.Common.Constants.FieldTypes.Text.ToString(),
                    Width = 300
                },
                new ReportListingConfigColumn
                {
                    Caption = "Type",
                    Name = ReportListingColumn.Type.ToString(),
                    Sortable = false,
                    Type = ZALNETIA.Common.Constants.FieldTypes.Text.ToString(),
                    Width = 200
                },
                new ReportListingConfigColumn
                {
                    Caption = "Project",
                    Name = ReportListingColumn.ProjectName.ToString(),
                    Sortable = false,
                    Type = ZALNETIA.Common.Constants.FieldTypes.MultiSelect.ToString(),
                    Width = 200
                },
                new ReportListingConfigColumn
                {
                    Caption = "Release",
                    Name = ReportListingColumn.ReleaseName.ToString(),
                    Sortable = false,
                    Type = ZALNETIA.Common.Constants.FieldTypes.MultiSelect.ToString(),
                    Width = 200
                },
                new ReportListingConfigColumn
                {
                    Caption = "Owner",
                    Name = ReportListingColumn.UserName.ToString(),
                    Sortable = false,
                    Type = ZALNETIA.Common.Constants.FieldTypes.Text.ToString(),
                    Width = 200
                }
            };
        }

        #endregion
    }
}
