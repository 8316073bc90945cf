namespace evsaRio.WebHooks.DTO.Interfaces
{
    /// <summary>
    /// Request that only a security administrator may send.
    /// </summary>
    public interface ISecurityAdminRequired
    {
    }
}
