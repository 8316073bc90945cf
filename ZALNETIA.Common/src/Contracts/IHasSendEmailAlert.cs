/*
 * Marks objects that carry a flag for sending an email alert.
 */
namespace ZALNETIA.Common.Contracts
{
    public interface IHasSendEmailAlert
    {
        bool SendEmailAlert { get; set; }
    }
}
