/*
 * Declares the COM-exposed contract for listing, loading, saving and deleting reports, and for
 * reading field values, projects, error logs and users. Most calls take user, project and
 * department ids, and most return a string.
 */
using ZALNETIA.Common;
using System;
using System.Runtime.InteropServices;

namespace Lorbevel.ReportData
{
    [ComVisible(true)]
    [Guid("40B46C4E-A37F-421A-A715-F4E2F94007E8")]
    public interface IReportDataProvider
    {
        string GetReports(int userId, int projId, int deptId, string securityInfo = null);
        string GetSavedReports(int userId, int projId, int deptId, string securityInfo = null);
        string GetReportData(int rptId, int userId, int projId, int deptId, string securityInfo = null);
        /// <summary>
        /// Fields, sort keys and linked items arrive as object[], so their element types are not
        /// checked by this contract.
        /// </summary>
        string SaveReport(int rptId, string reportName, int releaseId, int filterId, object[] fields, object[] sortBy, object[] linkedItems, int templateId, int userId, int projId, int deptId, string securityInfo = null);
        string GetFieldsValues(string entityCode, int projId, int deptId, int userId);       
        string GetProjects(int deptId, int userId);
        string DeleteReport(int rptId, int userId, string securityInfo = null);
        SortByObject GetSortbyObject();
        string GetErrorLogs(string jsonRequest, int userId, int projId, int deptId, string securityInfo = null);
        string GetUsers(int userId, int projId, int deptId, string securityInfo = null);
    }
}
