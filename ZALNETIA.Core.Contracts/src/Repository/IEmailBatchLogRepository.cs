using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for email batch log records, keyed by int.
    /// </summary>
    public interface IEmailBatchLogRepository : IDataRepository<EmailBatchLog, int>
    {
    }
}
