/*
 * Adds to the standard manager contract a call that narrows candidate ids to an int array.
 */
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface ITestConfigurationManager : IManagerContract<TestConfiguration, int>
    {
        int[] FindEntitiesThatCanBeDeleted(int[] entityIds);
    }
}
