/*
 * Describes the DELETE call on /ui/projects/{ProjectId}/testschedules/{Id}. It carries the project
 * id and the test schedule id, both bound from the path, plus one optional flag. The interfaces
 * mark it as project-specific and id-specific and tie it to the TestSchedule domain type.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.TestSchedule
{    
    /// <summary>
    /// Request Delete of test schedules, one by one
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testschedules/{Id}", "DELETE")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)] 
    public class TestScheduleDeleteRequest : IProjectSpecificDto, IRequestDelete<int>, 
        IRelatedTo<ZALNETIA.Common.Domain.TestSchedule>, 
        ISequentialDto, IEntityIdSpecificDto<int>
    {
        /// <summary>
        /// Marked required in both the data contract and the API description. Together with Id it
        /// fills the two path segments of the route.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project the test schedule belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        //id of the test schedule being deleted
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)] 
        public int Id { get; set; }
    
        /// <summary>
        /// Read from the query string. When a caller leaves it out, it keeps the bool default of
        /// false.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]        
        public bool IsSequentialRequest { get; set; }        
    }
}
