namespace ralbeRio.Service.Entity.Common.Interfaces
{
    /// <summary>
    /// DTO specific to requests that require an API Key. Currently the only one is the SignalR Hub, the rest of the endpoints don't implement
    /// this interface as the header API key value is mandatory for them to work at all.
    ///
    /// The SignalR Hub has to be handled differently as it gets complicated to split requests into headers, especially for GET requests.
    /// </summary>
    public interface IAPIKeyDto
    {
        /// <summary>
        /// The unique API Key that is used to identify the request.
        /// </summary>
        string APIKey { get; set; }
    }
}
