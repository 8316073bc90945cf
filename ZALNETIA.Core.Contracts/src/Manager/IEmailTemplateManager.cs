using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manager for email template records, keyed by int.
    /// </summary>
    public interface IEmailTemplateManager : IManagerContract<EmailTemplate, int>
    {
    }
}
