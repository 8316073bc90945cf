/*
 * Criteria load response holding a sequence of result objects, each a class with a parameterless
 * constructor.
 */
using System.Collections.Generic;
using welvoDor.Service.Entity.Common.DataObjects.Interfaces;

namespace welvoDor.Service.Entity.Common.DTO.Interfaces {
	public interface ILoadByCriteriaResponse<TSoapObject> : IResponseDto
		where TSoapObject : class, ISoapObject, new() 
	{
		IEnumerable<TSoapObject> Result { get; set; }
	}
}
