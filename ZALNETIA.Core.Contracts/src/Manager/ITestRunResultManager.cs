/*
 * Adds to the standard manager contract a lookup of TestRunResult records by run item id and
 * project id.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface ITestRunResultManager : IManagerContract<TestRunResult, int>
    {
        IEnumerable<TestRunResult> GetTestRunResultsByProject(int testRunItemId, int projId);
    }
}
