/*
 * Reply contract for ProjectTasks_LoadByCriteria, which returns a sequence of project tasks under
 * ProjectTasks_LoadByCriteriaResult.
 */
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace welvoDor.Service.Entity.DTO.ProjectTask
{
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class ProjectTasks_LoadByCriteriaResponse : ILoadByCriteriaResponse<DataObjects.ProjectTask>
    {
        [DataMember(Name = "ProjectTasks_LoadByCriteriaResult")]
        public IEnumerable<DataObjects.ProjectTask> Result { get; set; }
    }
}
