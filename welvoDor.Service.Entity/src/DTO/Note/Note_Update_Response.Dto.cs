/*
 * Reply contract for Notes_Update, which returns a single note object under the member name
 * Notes_UpdateResult.
 */
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;

namespace welvoDor.Service.Entity.DTO.Note
{
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class Notes_UpdateResponse : IResponseDto
    {
        [DataMember(Name = "Notes_UpdateResult")]
        public DataObjects.Notes Result { get; set; }
    }
}
