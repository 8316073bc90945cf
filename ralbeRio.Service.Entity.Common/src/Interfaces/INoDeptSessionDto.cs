namespace ralbeRio.Service.Entity.Common.Interfaces
{
    /// <summary>
    /// Marks requests that may be sent by a signed-in user before a department has been selected
    /// for the session.
    /// </summary>
    public interface INoDeptSessionDto
    {
    }
}
