/*
 * Reply contract for ProjectTasks_Load, which returns a single project task under
 * ProjectTasks_LoadResult.
 */
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;

namespace welvoDor.Service.Entity.DTO.ProjectTask
{
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class ProjectTasks_LoadResponse : ILoadResponse<DataObjects.ProjectTask>
    {
        [DataMember(Name = "ProjectTasks_LoadResult")]
        public DataObjects.ProjectTask Result { get; set; }
    }
}
