using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Net;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Defect
{
    /// <summary>
    /// Deletes an existing defect
    /// </summary>
    /// <remarks>
    /// The defect with the specified ID must exist. The authenticating user must have the delete privilege for defects.
    /// </remarks>
    [Api("Defect service")]
    [Route("/ui/projects/{ProjectId}/bugs/{Id}", "DELETE", Summary = "Deletes defect", Notes = "The defect with the specified ID must exist. The authenticating user must have the Delete privilege for Defects.")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    [DataContract]
    public class DefectDeleteRequest : IRequestDelete<int>, IProjectSpecificDto, IRelatedTo<ZALNETIA.Common.Domain.Defect>, IEntityIdSpecificDto<int>
    {
        ///<summary>
        /// Id of the project the defect belongs to
        ///</summary>
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the defect will be added", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }

        ///<summary>
        /// ID of the defect that will be deleted
        ///</summary>
        [ApiMember(Name = "Id", Description = "The ID of the defect to delete", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "Id", IsRequired = true)]
        public int Id { get; set; }

        ///<summary>
        /// If the response will be a sequential set of entities. Used for 'Export To' commands and cross-project searches
        ///</summary>
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        [DataMember(Name = "IsSequentialRequest")]
        public bool IsSequentialRequest { get; set; }
    }
}
