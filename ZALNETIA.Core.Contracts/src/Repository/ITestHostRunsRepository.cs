/*
 * Returns TestHostRuns for several test host ids within one project.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface ITestHostRunsRepository : IDataRepository
    {
        IEnumerable<TestHostRuns> GetTestHostsRuns(int[] testHostsIds, int projectId);
    }
}
