using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Common.Attributes;

namespace ralbeRio.Service.Entity.ExploratoryTesting.Attachments.Test
{
    /// <summary>
    /// Request to get the attachments of a given Exploratory Tests item
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/exploratorytests/{Id}/attachments", "GET", Summary = "Returns information on an attachments", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for the entity (Defects, Tests and so on) that contains the attachment.")]
    [EntityCodeSpecificRequest(EntityCode.ExploratoryTest)]
    public class ExploratoryTestAttachmentGetRequest: IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<ResponseAttachmentCollection>
    {
        /// <summary>
        /// The ID of the project to which the item belongs
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired=true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the item belongs", ParameterType = "path", IsRequired=true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The ID of the item whose attachments you want to retrieve
        /// </summary>
        [DataMember(Name="Id", IsRequired=true)]
        [ApiMember(Name = "Id", Description = "The ID of the item whose attachments you want to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
