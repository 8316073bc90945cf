/*
 * Reply contract for Notes_Get, which returns a single note object under the member name
 * Notes_GetResult.
 */
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;

namespace welvoDor.Service.Entity.DTO.Note
{
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class Notes_GetResponse : IResponseDto
    {
        [DataMember(Name = "Notes_GetResult")]
        public DataObjects.Notes Result { get; set; }
    }
}
