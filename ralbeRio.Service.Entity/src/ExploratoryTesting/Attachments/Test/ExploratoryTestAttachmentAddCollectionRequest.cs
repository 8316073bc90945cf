using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Common.Attributes;

namespace ralbeRio.Service.Entity.ExploratoryTesting.Attachments.Test
{
    /// <summary>
    /// Request to add a set of attachments in one operation
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/exploratorytests/{Id}/addattachments", "POST")]
    [EntityCodeSpecificRequest(EntityCode.ExploratoryTest)]
    public class ExploratoryTestAttachmentAddCollectionRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<AttachmentResponse>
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
        [DataMember(Name="Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// The uploads to attach in this one operation, each naming its temporary file and its
        /// final attachment name. The array is marked IsRequired, so a request that omits it fails
        /// the contract rather than arriving as an empty array. The request declares a single
        /// AttachmentResponse as its reply type even though it can add several files.
        /// </summary>
        [DataMember(Name = "TemporaryFiles", IsRequired = true)]
        public TemporaryFile[] TemporaryFiles { get; set; }
    }
}
