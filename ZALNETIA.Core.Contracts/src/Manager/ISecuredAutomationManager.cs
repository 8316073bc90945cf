namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Automation manager whose base manager applies the security checks; registered separately
    /// from the plain IAutomationManager.
    /// </summary>
    public interface ISecuredAutomationManager : IAutomationManager
    {
    }
}
