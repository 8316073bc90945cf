/*
 * Reply contract for PerfLogs_Add; it declares no data members, so the reply carries no result.
 */
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;

namespace welvoDor.Service.Entity.DTO.PerfLog
{
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class PerfLogs_AddResponse : IResponseDto
    {
    }
}
