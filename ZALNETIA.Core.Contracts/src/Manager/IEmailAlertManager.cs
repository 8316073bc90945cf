using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manager for email alert records, keyed by int.
    /// </summary>
    public interface IEmailAlertManager : IManagerContract<EmailAlert, int>
    {
    }
}
