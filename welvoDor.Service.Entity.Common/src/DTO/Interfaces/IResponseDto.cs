namespace welvoDor.Service.Entity.Common.DTO.Interfaces {
	/// <summary>
	/// Marker on every response the SOAP service returns.
	/// </summary>
	public interface IResponseDto {
	}
}
