using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manager for test version records, keyed by int.
    /// </summary>
    public interface ITestVersionManager : IManagerContract<TestVersion, int>
    {
    }
}
