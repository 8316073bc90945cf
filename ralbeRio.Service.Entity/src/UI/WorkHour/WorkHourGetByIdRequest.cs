using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;


// ReSharper disable once CheckNamespace
namespace ralbeRio.Service.Entity.UI.WorkHour
{
    /// <inheritdoc />
    [DataContract]
    [Api(Description = "WorkHour service")]
    [Route("/ui/projects/{ProjectId}/workhours/{Id}", "GET")]
    [EntityCodeSpecificRequest(EntityCode.WorkHour)]
    public class WorkHourGetByIdRequest : IReturn<WorkHourResponseSingle>, IRequestById<int>, IProjectSpecificDto, IRelatedTo<ZALNETIA.Common.Domain.WorkHour>
    {
        /// <summary>
        ///     ProjectId
        /// </summary>
        /// <value>ProjectId</value>
        /// <remarks>in path</remarks>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        ///     Id
        /// </summary>
        /// <value>Id</value>
        /// <remarks>in path</remarks>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
