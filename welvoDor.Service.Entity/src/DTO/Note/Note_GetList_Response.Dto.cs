/*
 * Reply contract for Notes_GetList, which returns a sequence of notes under Notes_GetListResult.
 */
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace welvoDor.Service.Entity.DTO.Note
{
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class Notes_GetListResponse : IResponseDto
    {
        [DataMember(Name = "Notes_GetListResult")]
        public IEnumerable<DataObjects.Notes> Result { get; set; }
    }
}
