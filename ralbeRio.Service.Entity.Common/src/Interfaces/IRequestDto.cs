namespace ralbeRio.Service.Entity.Common.Interfaces
{
    /// <summary>
    /// DTO specific to requests that retrieve or set data
    /// </summary>
    public interface IRequestDto
    {
    }
}
