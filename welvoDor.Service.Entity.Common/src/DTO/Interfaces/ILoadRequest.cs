namespace welvoDor.Service.Entity.Common.DTO.Interfaces {
	/// <summary>
	/// Single load addresses one object by its id.
	/// </summary>
	public interface ILoadRequest : IAuthenticationRequest, IRequestDto {
		int Id { get; set; }
	}
}
