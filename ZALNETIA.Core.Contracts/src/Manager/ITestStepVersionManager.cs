using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manager for test step version records, keyed by int.
    /// </summary>
    public interface ITestStepVersionManager : IManagerContract<TestStepVersion, int>
    {
    }
}
