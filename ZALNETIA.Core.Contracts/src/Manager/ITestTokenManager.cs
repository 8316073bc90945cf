/*
 * Adds removal of TestToken records by test id to the manager contract.
 */
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface ITestTokenManager : IManagerContract<TestToken, int>
    {
        void RemoveTokensByTestId(int testId);
    }
}
