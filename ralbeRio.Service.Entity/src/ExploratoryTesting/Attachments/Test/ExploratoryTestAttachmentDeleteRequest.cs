using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Common.Attributes;

namespace ralbeRio.Service.Entity.ExploratoryTesting.Attachments.Test
{
    /// <summary>
    /// Delete an attachment
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/exploratorytests/{Id}/attachments/{FileName*}", "DELETE")]
    [EntityCodeSpecificRequest(EntityCode.ExploratoryTest)]
    public class ExploratoryTestAttachmentDeleteRequest: IRequestDto, IEntityIdSpecificDto<int>, IProjectSpecificDto
    {
        /// <summary>
        /// The ID of the project to which the entity belongs
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the exploratory test belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The file name of the attachment
        /// </summary>
        [DataMember(Name="FileName", IsRequired=true)]
        [ApiMember(Name = "FileName", ParameterType = "path", IsRequired = true)]
        public string FileName { get; set; }

        /// <summary>
        /// The ID of the entity for which this work unit will be an attachment
        /// </summary>
        [DataMember(Name="Id", IsRequired=true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
