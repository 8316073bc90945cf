namespace welnoVo.Webhooks.DTO.Responses
{
    /// <summary>
    /// The add-on's credentials for one tracker instance, AES-encrypted with the instance secret.
    /// </summary>
    public class AuthInfoResponse
    {
        public string PayLoad { get; set; }
    }
}
