/*
 * Reply contract for Notes_Add, which returns a single integer under Notes_AddResult.
 */
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;

namespace welvoDor.Service.Entity.DTO.Note
{
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class Notes_AddResponse : IResponseDto
    {
        [DataMember(Name = "Notes_AddResult")]
        public int Result { get; set; }
    }
}
