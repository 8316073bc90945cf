namespace welvoDor.Service.Contracts
{
    /// <summary>
    /// Sends an e-mail through the configured mail server; implemented by EmailHelper.
    /// </summary>
    public interface IEmailHelper
    {
        void SendEmail(string from, string to, string cc, string subject, string emailBody);
    }
}
