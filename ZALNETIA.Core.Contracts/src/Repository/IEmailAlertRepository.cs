using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for email alert records, keyed by int.
    /// </summary>
    public interface IEmailAlertRepository : IDataRepository<EmailAlert, int>
    {
    }
}
