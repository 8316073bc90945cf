namespace welvoDor.Service.Entity.Common.DTO.Interfaces {
	/// <summary>
	/// Delete returns no data; a failure comes back as a fault.
	/// </summary>
	public interface IDeleteResponse : IResponseDto {
	}
}
