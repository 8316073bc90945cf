namespace ralbeRio.Service.Entity.Common.Interfaces
{
    /// <summary>
    /// Marks requests that authenticate with HTTP Basic credentials sent with the request itself
    /// instead of a session.
    /// </summary>
    public interface IBasicAuthDto
    {
    }
}
