namespace evsaRio.WebHooks.DTO.Interfaces
{
    /// <summary>
    /// Request that may be answered with a basic-auth challenge when the caller is not signed in (the API key request).
    /// </summary>
    public interface IBasicAuthDto
    {
    }
}
