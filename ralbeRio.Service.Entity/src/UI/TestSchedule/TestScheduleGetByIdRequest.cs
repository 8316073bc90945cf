using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;
using ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Entity.UI.TestSchedule
{
    /// <summary>
    /// Data Transfer object to return a single test schedule dto
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testschedules/{Id}", "GET")]
    [EntityCodeSpecificRequestAttribute(ZALNETIA.Common.Constants.EntityCode.TestSchedule)]
    public class TestScheduleGetByIdRequest : IProjectSpecificDto, IRequestById<int>,
                                    IReturn<TestScheduleResponseSingle>, IRelatedTo<ZALNETIA.Common.Domain.TestSchedule>, IEntityIdSpecificDto<int>
    {
        /// <inheritdoc />
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project the test schedule belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <inheritdoc/>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
