using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Common.Attributes;

namespace ralbeRio.Service.Entity.ExploratoryTesting.Attachments.Test
{
    /// <summary>
    /// Request to delete a set of attachments in one operation
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/exploratorytests/{Id}/deleteattachments", "POST")]
    [EntityCodeSpecificRequest(EntityCode.ExploratoryTest)]
    public class ExploratoryTestAttachmentDeleteCollectionRequest: IRequestDto, IEntityIdSpecificDto<int>, IProjectSpecificDto
    {
        /// <summary>
        /// The ID of the project to which the entity belongs
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired=true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the exploratory test belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The ID of the entity for which this work unit will be an attachment
        /// </summary>
        [DataMember(Name="Id", IsRequired=true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
        
        /// <summary>
        /// FileNames of files to delete
        /// </summary>
        [DataMember(Name="FileNames", IsRequired=true)]
        public string[] FileNames { get; set; }
    }
}
