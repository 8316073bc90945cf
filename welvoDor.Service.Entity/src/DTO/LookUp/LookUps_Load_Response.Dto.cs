/*
 * Reply contract for LookUps_Load, which returns its lookups under the member name
 * LookUps_LoadResult.
 */
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace welvoDor.Service.Entity.DTO.LookUp
{
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class LookUps_LoadResponse : IResponseDto
    {
        [DataMember(Name = "LookUps_LoadResult")]
        public IEnumerable<DataObjects.LookUp> Result { get; set; }
    }
}
