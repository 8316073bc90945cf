using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Defect
{
    /// <summary>
    /// DefectDataGetByIdRequest
    /// </summary>
    [DataContract]
    [Api(Description = "Defect service")]
    [Route("/ui/projects/{ProjectId}/bugs/{Id}", "GET",
        Summary = "Returns information on a single defect",
        Notes = "The project with the specified ID must exist. " +
                "The defect with the specified ID must exist. " +
                "The authenticating user must have the Read privilege for Defects.")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class DefectDataGetByIdRequest : IRequestById<int>, IRequestDto, IProjectSpecificDto,
        IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IReturn<DefectDataResponse>,
        IRelatedTo<ZALNETIA.Common.Domain.Defect>
    {
        /// <summary>
        /// Id of the project the defect belongs to
        /// </summary>
        [ApiMember(Name = "ProjectId", Description = "Id of the project the defect belongs to",
            ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The ID of the defect to get
        /// </summary>
        [ApiMember(Name = "Id", Description = "The ID of the defect to get",
            ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "Id", IsRequired = true)]
        public int Id { get; set; }
    }
}
