/*
 * Reply contract for EntityMetadata_GetAll, which returns a sequence of grid objects under the
 * member name EntityMetadata_GetAllResult.
 */
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace welvoDor.Service.Entity.DTO.Metadata
{
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class EntityMetadata_GetAllResponse : IResponseDto
    {
        [DataMember(Name = "EntityMetadata_GetAllResult")]
        public IEnumerable<DataObjects.Grid> Result { get; set; }
    }
}
