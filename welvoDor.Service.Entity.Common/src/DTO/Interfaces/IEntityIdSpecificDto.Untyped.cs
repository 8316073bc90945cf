namespace welvoDor.Service.Entity.Common.DTO.Interfaces {
	/// <summary>
	/// Untyped marker for requests that address one entity by its id.
	/// </summary>
	public interface IEntityIdSpecificDto {
	}
}
