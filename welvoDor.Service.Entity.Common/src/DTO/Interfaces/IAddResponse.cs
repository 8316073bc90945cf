/*
 * Response contract for an add call, returning a single integer result.
 */
namespace welvoDor.Service.Entity.Common.DTO.Interfaces {
	public interface IAddResponse : IResponseDto {
		int Result { get; set; }
	}
}
