/*
 * Reply contract for LookUps_Update; it declares no data members, so the reply carries no result.
 */
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;

namespace welvoDor.Service.Entity.DTO.LookUp
{
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class LookUps_UpdateResponse : IResponseDto
    {
    }
}
