/*
 * Single-object load response whose result type must be a constructible class.
 */
using welvoDor.Service.Entity.Common.DataObjects.Interfaces;

namespace welvoDor.Service.Entity.Common.DTO.Interfaces {
	public interface ILoadResponse<TSoapObject> : IResponseDto
		where TSoapObject : class, ISoapObject, new() 
	{
		TSoapObject Result { get; set; }
	}
}
