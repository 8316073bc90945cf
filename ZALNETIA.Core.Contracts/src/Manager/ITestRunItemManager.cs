/*
 * Manages TestRunItem records on the standard manager contract, together with their TestRunResult
 * children, status updates and several query variants. Result methods key by test run item id or
 * by result id. The collection queries differ by name and by which optional paging, sorting and
 * field parameters they accept. Status is written per test and run item along with run time and
 * the updating user.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface ITestRunItemManager : IManagerContract<TestRunItem, int>
    {
        IEnumerable<TestRunResult> GetTestRunResults(int testRunItemId);
        TestRunResult AddTestRunResult(int testRunItemId, TestRunResult runResult);
        void DeleteTestRunResult(int testRunResultId);
        TestRunResult UpdateTestRunResult(TestRunResult runResult);
        /// <summary>
        /// Per the remarks on UpdateTestStats, call this first and UpdateTestStats after it for the
        /// same test.
        /// </summary>
        void UpdateTestRunItemStatus(int testId, int testRunItemId, string status, int runTime, int userId);

        /// <summary>
        /// Update test.last_run_status based on test.last_run_result
        /// </summary>
        /// <remarks>
        /// Should be triggered after UpdateTestRunItemStatus
        /// </remarks>
        void UpdateTestStats(int testId);

        /// <summary>
        /// queryParams defaults to null, so the predicate alone is enough to call it.
        /// </summary>
        IEnumerable<TestRunItem> GetCollectionWithPagingWithoutResults(Expression<Func<TestRunItem, bool>> whereExpression, IPagingParams queryParams = null);

        IEnumerable<int> GetRunStructure(int runId);
        IEnumerable<TestRunItem> GetCollectionWithoutCheckingBizLogic(Expression<Func<TestRunItem, bool>> whereExpression);
        IEnumerable<TestRunItem> GetCollectionWithoutCheckingBizLogicWithChildEntities(Expression<Func<TestRunItem, bool>> whereExpression);
        /// <summary>
        /// Returns three flags through out parameters for one status code, so callers must supply
        /// all three variables.
        /// </summary>
        void GetAllowance(string statusCode, out bool allowContinueRun, out bool allowRestartRun, out bool allowViewRun);
        /// <summary>
        /// Paging, sorting and selected fields all default to null, so the predicate alone is
        /// enough to call it.
        /// </summary>
        IEnumerable<TestRunItem> GetCollectionWithChildEntities(Expression<Func<TestRunItem, bool>> whereExpression, IPagingParams queryParams = null, IEnumerable<ISortingParams<TestRunItem>> sorting = null, IEnumerable<IFieldParam<TestRunItem>> selectFields = null);

        /// <summary>
        /// Takes definitions and items as arrays and returns a sequence of validation results.
        /// </summary>
        IEnumerable<TestRunItemCustomFieldValidationResult> ValidateRequiredCustomFields(
            TestRunCustomFieldDefinition[] customFieldDefinitions,
            TestRunItem[] testRunItems);
    }
}
