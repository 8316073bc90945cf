namespace welnoVo.Webhooks.DTO.Responses
{
    /// <summary>
    /// Decrypted content of AuthInfoResponse.PayLoad (JSON).
    /// </summary>
    public class AuthInfoResponsePayLoad
    {
        public string PluginKey { get; set; }
        public string SharedSecret { get; set; }
        public string OAuthClientId { get; set; }
    }
}
