/*
 * Reply contract for ProjectTasks_Update; it declares no data members, so the reply carries no
 * result.
 */
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;

namespace welvoDor.Service.Entity.DTO.ProjectTask
{
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class ProjectTasks_UpdateResponse : IUpdateResponse
    {
    }
}
