using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Common.Attributes;

namespace ralbeRio.Service.Entity.ExploratoryTesting.Attachments.Test
{
    /// <summary>
    /// Request to get an attachment by its file name
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/exploratorytests/{Id}/attachments/{FileName*}", "GET")]
    [EntityCodeSpecificRequest(EntityCode.ExploratoryTest)]
    public class ExploratoryTestAttachmentGetByNameRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<AttachmentResponse>
    {
        /// <summary>
        /// The ID of the project to which the entity belongs
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired=true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The ID of the entity for which this work unit will be an attachment
        /// </summary>
        [DataMember(Name="Id", IsRequired=true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
        
        /// <summary>
        /// Name of the file to get
        /// </summary>
        [DataMember(Name="FileName", IsRequired=true)]
        [ApiMember(Name = "FileName", ParameterType = "path", IsRequired=true)]
        public string FileName { get; set; }

        /// <summary>
        /// Asks for the thumbnail form of the attachment instead of the full file. It binds from
        /// the query string, for example ?Thumbnail=true. Because it is a plain bool, leaving it
        /// out of the URL yields false and the full file. The FileName route segment uses a
        /// wildcard, so a name containing slashes still binds whole to FileName and is not cut
        /// short at the first slash.
        /// </summary>
        [DataMember(Name = "Thumbnail")]
        [ApiMember(Name = "Thumbnail", ParameterType = "query")]
        public bool Thumbnail { get; set; }
    }
}
