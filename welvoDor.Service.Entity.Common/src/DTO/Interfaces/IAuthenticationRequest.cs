/*
 * Request contract that carries the caller's authentication data.
 */
using welvoDor.Service.Entity.Common.DataObjects;

namespace welvoDor.Service.Entity.Common.DTO.Interfaces {
	public interface IAuthenticationRequest : IRequestDto {
		AuthenticationData AuthenticationData { get; set; }
	}
}
