using System.Collections.Generic;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Dashboards are looked up by name together with a project, organization and user scope.
    /// </summary>
    public interface IDashboardPageManager : IManagerContract<DashboardPage, int>
    {
        /// <summary>
        /// Adds chart to dashboard, also create new one dashboard if it not exists.
        /// </summary>
        /// <param name="dashboardName"></param>
        /// <param name="chart"></param>
        /// <param name="projId"></param>
        /// <param name="deptId"></param>
        /// <param name="userId"></param>
        /// <returns>Id of GalleryItem that is added to dashboard</returns>
        int AddChartToDashboard(string dashboardName, GalleryItem chart, int projId, int deptId, int userId);

        /// <summary>
        /// Removes chart from dashboard
        /// </summary>
        /// <param name="dashboardName"></param>
        /// <param name="pageItemId"></param>
        /// <param name="projId"></param>
        /// <param name="deptId"></param>
        /// <param name="userId"></param>
        void RemoveChartFromDashboard(string dashboardName, int pageItemId, int projId, int deptId, int userId);

        /// <summary>
        /// Returns dashboard (DashboardPage with Items) by name
        /// </summary>
        /// <param name="name"></param>
        /// <param name="projId"></param>
        /// <param name="deptId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        DashboardPage GetDashboardByName(string name, int projId, int deptId, int userId);


        /// <summary>
        /// Returns user's dashboards with same name
        /// </summary>
        /// <param name="name"></param>
        /// <param name="usersIds"></param>
        /// <param name="projId"></param>
        /// <param name="deptId"></param>
        /// <returns></returns>
        List<DashboardPage> GetUsersDashboardsByName(string name, int[] usersIds, int projId, int deptId);

        /// <summary>
        /// Gets all charts (or filtered chart of dashboard)
        /// </summary>
        /// <param name="dashboardName">Name of dashboard</param>
        /// <param name="dashboardPageId">if dashboardPageId=0 then returns all charts on dashboard</param>
        /// <returns></returns>
        IEnumerable<DashboardPageItem> GetDashboardPageItems(string dashboardName, int dashboardPageId = 0);


        /// <summary>
        /// Gets all items of several dashboards.
        /// dashboard name is unique.
        /// </summary>
        /// <param name="dashboardName">Name of dashboard</param>
        /// <param name="dashboardsPageIds"></param>
        /// <returns></returns>
        List<DashboardPageItem> GetDashboardsPageItems(string dashboardName, int[] dashboardsPageIds);

        /// <summary>
        /// Saves order charts in dashboard
        /// </summary>
        /// <param name="dashboardName">Name of dashboard</param>
        /// <param name="pageItemIds"></param>
        /// <param name="projId"></param>
        /// <param name="deptId"></param>
        /// <param name="userId"></param>
        void SaveChartsOrder(string dashboardName, int[] pageItemIds, int projId, int deptId, int userId);

        /// <summary>
        /// Gets chart by GalleryItem id
        /// </summary>
        /// <param name="pageItemId"></param>
        /// <returns></returns>
        GalleryItem GetChartByPageItemId(int pageItemId);

        /// <summary>
        /// All filter values are optional and are stored per dashboard page item, so each chart
        /// keeps its own last-used settings.
        /// </summary>
        void SaveLastFolderAndFilter(int pageItemId, int? filterId, string paramValue, bool? showValues, string dateBegin, string dateEnd, int? folderId, int? releaseId, int? configId);
        /// <summary>
        /// Copy dashboard to given project
        /// </summary>
        /// <param name="dashboard"></param>
        /// <param name="projId"></param>
        /// <param name="deptId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        DashboardPage CloneDashboard(DashboardPage dashboard, int projId, int deptId, int userId);

        /// <summary>
        /// Share dashboard to persons
        /// </summary>
        /// <param name="dashboardName">dashboard name</param>
        /// <param name="shareToPersons"></param>
        /// <param name="userId">Logged in user id</param>
        /// <param name="projId"></param>
        /// <param name="deptId"></param>
        void ShareTo(string dashboardName, int[] shareToPersons, int userId, int projId, int deptId);
    }
}
