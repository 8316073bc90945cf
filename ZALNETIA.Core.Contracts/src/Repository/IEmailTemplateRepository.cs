using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for email template records, keyed by int.
    /// </summary>
    public interface IEmailTemplateRepository : IDataRepository<EmailTemplate, int>
    {
    }
}
