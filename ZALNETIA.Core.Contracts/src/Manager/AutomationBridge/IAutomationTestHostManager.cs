namespace ZALNETIA.Core.Contracts.Manager.AutomationBridge
{
    /// <summary>
    /// Test host operations as the automation service reaches them; the same contract as
    /// ITestHostManager under the automation bridge name.
    /// </summary>
    public interface IAutomationTestHostManager : ITestHostManager
    {
    }
}
