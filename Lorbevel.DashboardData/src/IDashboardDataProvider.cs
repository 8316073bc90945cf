/*
 * Declares the COM-visible contract the dashboard provider implements. Every member returns its
 * result as a string and takes project, department and user ids, and most end with optional
 * parameters that default to false or null.
 */
using System.Runtime.InteropServices;

namespace Lorbevel.DashboardData
{
    /// <summary>
    /// The fixed Guid gives the interface a stable identity for COM clients, so changing it breaks
    /// clients bound to the old identity.
    /// </summary>
    [ComVisible(true)]
    [Guid("DDAC7019-4D40-4F60-AFDB-2ED88B3CA50E")]

    public interface IDashboardDataProvider
    {
        string GetDashboardDefinition(string dashboardName, int projId, int deptId, int userId, bool loadData = false, string securityInfo = null);

        /// <summary>
        /// Methods come in pairs: the definition, data and drill-down calls take a pageItemId,
        /// while their Preview counterparts take a chartId with otherwise the same parameters.
        /// </summary>
        string GetChartDefinition(int pageItemId, int projId, int deptId, int userId, string folderId, int filterId, bool loadData = false, string securityInfo = null);

        string GetChartPreview(int chartId, int projId, int deptId, int userId, string folderId, int filterId, bool loadData = false, string securityInfo = null);

        string GetChartData(int pageItemId, int projId, int deptId, int userId, string folderId, int filterId, string securityInfo = null);

        string GetChartPreviewData(int chartId, int projId, int deptId, int userId, string folderId, int filterId, string securityInfo = null);

        string GetDrillDownData(int pageItemId, int projId, int deptId, int userId, string folderId, int filterId, string selectedCategory = null, string securityInfo = null);

        string GetDrillDownPreviewData(int chartId, int projId, int deptId, int userId, string folderId, int filterId, string selectedCategory = null, string securityInfo = null);

        string GetDrillDownDefinition(int pageItemId, int projId, int deptId, int userId, string folderId, int filterId, string selectedCategory = null, string securityInfo = null);

        string GetDrillDownPreview(int chartId, int projId, int deptId, int userId, string folderId, int filterId, string selectedCategory = null, string securityInfo = null);

        string AddChartToDashboard(string dashboardname, int chartId, int projId, int deptId, int userId, string securityInfo = null);

        /// <summary>
        /// Unlike the other calls, RemoveChartFromDashboard and SetOrderInDashboard take no
        /// securityInfo parameter and have no optional parameters.
        /// </summary>
        string RemoveChartFromDashboard(string dashboardname, int pageItemId, int projId, int deptId, int userId);

        string SetOrderInDashboard(string dashboardname, object[] pageItems, int projId, int deptId, int userId);

        string GetCharts(int projId, int deptId, int userId, string securityInfo = null);
    }
}
