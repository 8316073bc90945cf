using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manager for automation records, keyed by int.
    /// </summary>
    public interface IAutomationManager : IManagerContract<Automation, int>
    {
    }
}
