namespace evsaRio.WebHooks.DTO.Interfaces
{
    /// <summary>
    /// Marker of the response DTOs of the webhook host.
    /// </summary>
    public interface IResponseDto
    {
    }
}
