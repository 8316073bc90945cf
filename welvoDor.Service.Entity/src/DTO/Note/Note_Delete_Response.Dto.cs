/*
 * Reply contract for Notes_Delete; it declares no data members, so the reply carries no result.
 */
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;

namespace welvoDor.Service.Entity.DTO.Note
{
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class Notes_DeleteResponse : IResponseDto
    {
    }
}
