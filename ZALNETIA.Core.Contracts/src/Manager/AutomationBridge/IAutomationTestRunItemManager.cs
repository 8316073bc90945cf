namespace ZALNETIA.Core.Contracts.Manager.AutomationBridge
{
    /// <summary>
    /// Test run item operations as the automation service reaches them; the same contract as
    /// ITestRunItemManager under the automation bridge name.
    /// </summary>
    public interface IAutomationTestRunItemManager : ITestRunItemManager
    {
    }
}
