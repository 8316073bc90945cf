namespace welvoDor.Service.Entity.Common.DTO.Interfaces {
	/// <summary>
	/// Update returns no data; a failure comes back as a fault.
	/// </summary>
	public interface IUpdateResponse : IResponseDto {
	}
}
