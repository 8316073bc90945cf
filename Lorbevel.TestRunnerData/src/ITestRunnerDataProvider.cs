/*
 * Declares a COM-visible contract for test-run data operations, under a fixed interface GUID that
 * COM clients bind to. Most members take project, department and user identifiers as scope, and
 * many accept an optional security string that defaults to null. Results come back as strings,
 * except the two object getters and RestartRun.
 */
using System;
using Lorbevel.TestRunnerData.Entity;

namespace Lorbevel.TestRunnerData
{
    /// <summary>
    /// Changing this GUID changes the interface identity that COM clients use to bind to it.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("54745D30-A606-4847-B218-1711A33D043D")]
    public interface ITestRunnerDataProvider
    {
        #region Runs
        string GetTests(int testRunId, int projId, int deptId, int userId,string securityInfo = null);
        string GetTestFields(int projId, int deptId, int userId);
        string GetSteps(int testRunId, int testRunItemId, int projId, int deptId, int userId, string securityInfo = null);
        /// <summary>
        /// The test arrives as a single string in jsonTest, alongside the usual scope identifiers.
        /// </summary>
        string SaveTest(string jsonTest, int projId, int deptId, int userId, string securityInfo = null);
        string UpdateRunsByTestSet(int testSetId, int projId, int deptId, int userId, string securityInfo = null);
        /// <summary>
        /// These two getters take no scope identifiers and return entity objects instead of
        /// strings.
        /// </summary>
        SaveTestComObject GetSaveTestComObject();
        TestStepComObject GetTestStepComObject();
        string GetAttachments(int id, string entityCode, int projId, int deptId, int userId, string securityInfo = null);
        /// <summary>
        /// Fields arrive as untyped object arrays, so the element types are not fixed by this
        /// signature.
        /// </summary>
        string SaveFields(object[] fields, int projId, int deptId, int userId);
        string GetAllTestFields(int projId, int deptId, int userId);
        string GetRun(int runId, int projId, int deptId, int userId, string securityInfo = null);
        string SaveRun(int runId, string statusCode, int projId, int deptId, int userId);
        string GetUsers(int projId, int deptId, int userId);
        string GetHosts(int projId, int deptId, int userId);
        string StartRun(int runId, int projId, int deptId, int userId,string securityInfo = null);
        string StopRun(int runId, int projId, int deptId, int userId, string securityInfo = null);
        string ResetTime(int runId, int projId, int deptId, int userId, string securityInfo = null);
        string GetLinkedItems(string entityCode, int fkId, int projId, int deptId, int userId, string securityInfo = null);
        string SaveFieldsWidth(object[] fields,object[] widths, int projId, int deptId, int userId);
        /// <summary>
        /// Unlike the other run operations, restarting returns an int rather than a string.
        /// </summary>
        int RestartRun(int testRunId, int projId, int deptId, int userId, string securityInfo = null);
        #endregion
    }
}
