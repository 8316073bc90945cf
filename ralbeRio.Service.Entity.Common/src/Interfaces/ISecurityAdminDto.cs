namespace ralbeRio.Service.Entity.Common.Interfaces
{
    /// <summary>
    /// Marks requests that only a security administrator may send; others are refused before the
    /// request is handled.
    /// </summary>
    public interface ISecurityAdminDto
    {
    }
}
