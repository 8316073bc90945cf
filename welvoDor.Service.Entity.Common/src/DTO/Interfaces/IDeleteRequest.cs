namespace welvoDor.Service.Entity.Common.DTO.Interfaces {
	/// <summary>
	/// Delete addresses one object by its id.
	/// </summary>
	public interface IDeleteRequest : IAuthenticationRequest, IRequestDto {
		int Id { get; set; }
	}
}
