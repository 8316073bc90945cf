using System;
using System.Collections.Generic;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Gallery items are charts; several methods execute SQL passed by the caller.
    /// </summary>
    public interface IGalleryItemManager : IManagerContract<GalleryItem, int>
    {
        /// <summary>
        /// Gets GalleryItems by deptId and projId
        /// </summary>
        /// <param name="deptId"></param>
        /// <param name="projId"></param>
        /// <param name="galleryItemName"></param>
        /// <returns></returns>
        IEnumerable<GalleryItem> GetGalleryItemsByDeptIdAndProjId(int deptId, int projId, string galleryItemName = null);

        /// <summary>
        /// Executed Drill Down sql(for drill down screen)
        /// </summary>
        /// <param name="drillDownSql"></param>
        /// <param name="connectionString"></param>
        /// <returns>Enumerated results</returns>
        IEnumerable<Dictionary<string, object>> GetDrillDownData(
            string drillDownSql,
            string connectionString = null);

        /// <summary>
        /// Executed Drill Down sql(for drill down screen)
        /// </summary>
        /// <param name="drillDownSql"></param>
        /// <param name="chartEntityCode"></param>
        /// <param name="filterId"></param>
        /// <param name="paramValue"></param>
        /// <param name="dateBegin"></param>
        /// <param name="dateEnd"></param>
        /// <param name="folderId"></param>
        /// <param name="releaseId"></param>
        /// <param name="configId"></param>
        /// <param name="chartBehaviors"></param>
        /// <param name="selectedCategory"></param>
        /// <param name="connectionString"></param>
        /// <returns>Enumerated results</returns>
        IEnumerable<Dictionary<string, object>> GetDrillDownData(
            string drillDownSql,
            string chartEntityCode,
            int? filterId,
            string paramValue,
            string dateBegin,
            string dateEnd,
            int? folderId,
            int? releaseId,
            int? configId,
            IReadOnlyDictionary<string, string> chartBehaviors,
            string selectedCategory,
            string connectionString = null);

        /// <summary>
        /// Executed Drill Down sql(for drill down screen)
        /// </summary>
        /// <param name="drillDownSql">Drill Down SQL</param>
        /// <param name="connectionString">Connection string json with format {"table":"sch.TableName"}</param>
        /// <returns>Schema definition</returns>
        Dictionary<string, Type> GetDrillDownSchema(
            string drillDownSql,
            string connectionString = null);

        /// <summary>
        /// Executes Excluded SQL for definition and routes page
        /// </summary>
        /// <param name="excludedSql"></param>
        /// <param name="connectionString"></param>
        /// <returns>Number of excluded entities</returns>
        int GetExcludedCount(
            string excludedSql,
            string connectionString = null);

        /// <summary>
        /// Returns id-to-text pairs for a dropdown; inactive entries are left out unless
        /// showInactive is true.
        /// </summary>
        Dictionary<string, string> GetSelectorValues(string dropDownSql, string selectedId = "", bool showInactive = false);

        /// <summary>
        /// Executed chart sql to get data for charts (for pages routes and definition)
        /// </summary>
        /// <param name="chartDataSql"></param>
        /// <param name="connectionString"></param>
        /// <returns>Enumerated results</returns>
        IEnumerable<Tuple<string, int>> GetPieChartData(string chartDataSql, string connectionString = null);

        /// <summary>
        /// Executed chart sql to get data for charts (for pages routes and definition)
        /// </summary>
        /// <param name="chartDataSql"></param>
        /// <param name="connectionString"></param>
        /// <returns>Enumerated results</returns>
        IEnumerable<Tuple<string, string, decimal?>> GetChartData(string chartDataSql, string connectionString = null);

        /// <summary>
        /// Replace tokens in sql with usable values, including filtering
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="entityCode"></param>
        /// <param name="filterId"></param>
        /// <param name="paramValue"></param>
        /// <param name="dateBegin"></param>
        /// <param name="dateEnd"></param>
        /// <param name="folderId"></param>
        /// <param name="releaseId"></param>
        /// <param name="configId"></param>
        /// <param name="chartBehaviors"></param>
        /// <returns>Sql ready to execute</returns>
        string ReplaceSqlTokens(
            string sql,
            string entityCode,
            int? filterId,
            string paramValue,
            string dateBegin,
            string dateEnd,
            int? folderId,
            int? releaseId,
            int? configId,
            IReadOnlyDictionary<string, string> chartBehaviors);
    }
}
