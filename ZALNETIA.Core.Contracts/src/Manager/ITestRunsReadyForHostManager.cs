using ZALNETIA.Core.Contracts.Manager.AutomationBridge;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Test runs that are ready to be picked up by a test host.
    /// </summary>
    public interface ITestRunsReadyForHostManager : IAutomationTestRunManager
    {
    }
}
