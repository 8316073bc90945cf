/*
 * Response to a project task add, carrying one integer under the element name
 * ProjectTasks_AddResult.
 */
namespace welvoDor.Service.Entity.DTO.ProjectTask
{
    using ZALNETIA.Common.Constants;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using welvoDor.Service.Entity.Common.DTO.Interfaces;

    [DataContract(Namespace = "http://www.testsuite.example/")]
    public class ProjectTasks_AddResponse : IAddResponse
    {
        /// <summary>
        /// Being an int, this stays 0 if the element is missing.
        /// </summary>
        [DataMember(Name = "ProjectTasks_AddResult")]
        public int Result { get; set; }
    }
}
