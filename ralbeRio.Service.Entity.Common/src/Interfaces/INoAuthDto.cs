namespace ralbeRio.Service.Entity.Common.Interfaces
{
    /// <summary>
    /// Marks requests that may be sent without signing in (no session is required).
    /// </summary>
    public interface INoAuthDto
    {
    }
}
