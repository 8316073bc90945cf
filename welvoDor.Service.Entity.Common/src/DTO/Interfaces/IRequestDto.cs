namespace welvoDor.Service.Entity.Common.DTO.Interfaces {
	/// <summary>
	/// Marker on every request the SOAP service accepts.
	/// </summary>
	public interface IRequestDto {
	}
}
