/*
 * Extends the standard manager contract with listing a test set's Test records and narrowing
 * candidate ids to an int array.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface ITestSetManager : IManagerContract<TestSet, int>
    {
        IEnumerable<Test> GetTestSetTests(int testSetId);

        int[] FindEntitiesThatCanBeDeleted(int[] entityIds);
    }
}
