using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for email backup records, keyed by int.
    /// </summary>
    public interface IEmailBackupRepository : IDataRepository<EmailBackup, int>
    {
    }
}
