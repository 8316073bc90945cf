/*
 * Adds a typed Id to the non-generic entity-id DTO contract.
 */
namespace welvoDor.Service.Entity.Common.DTO.Interfaces {
	public interface IEntityIdSpecificDto<T> : IEntityIdSpecificDto {
		T Id { get; set; }
	}
}
