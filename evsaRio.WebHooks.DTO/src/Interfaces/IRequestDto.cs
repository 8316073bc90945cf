namespace evsaRio.WebHooks.DTO.Interfaces
{
    /// <summary>
    /// Marker of the request DTOs of the webhook host; services accept only these.
    /// </summary>
    public interface IRequestDto
    {
    }
}
