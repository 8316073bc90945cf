/*
 * Repository contract on the non-generic base that returns TestForResume records for an array of
 * test ids.
 */
using System.Collections.Generic;

using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface ITestsForResumeRepository : IDataRepository
    {
        IEnumerable<TestForResume> GetTestsForResume(int[] testsIds);
    }
}
