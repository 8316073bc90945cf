namespace welnoVo.Webhooks.DTO.Responses
{
    /// <summary>
    /// Version of the add-on service.
    /// </summary>
    public class VersionResponse
    {
        public string Version { get; set; }
    }
}
