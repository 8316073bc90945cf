/*
 * Repository contract for TestToken entities keyed by int, plus token removal by test id.
 */
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface ITestTokenRepository : IDataRepository<TestToken, int>
    {
        void RemoveTokensByTestId(int testId);
    }
}
