/*
 * Describes the DELETE call for one list manager, addressed by the project id and list manager id
 * taken from the route path. It shares that path with the by-id GET and the PATCH requests and
 * differs from them only by the verb.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.ListManager
{
    /// <summary>
    /// Request to delete ListManager by id
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequest(EntityCode.ListManager)]
    [Api("ListManager service")]
    [Route("/ui/projects/{ProjectId}/listmanager/{Id}", "DELETE", Summary = @"Deletes list manager")]
    public class ListManagerDeleteRequest: IRequestDelete<int>, ISequentialDto, IRelatedTo<ListManagerEntity>
    {
        /// <summary>
        /// Id of the project
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true, Description = "The ID of the project to which the list manager will be added")]
        public int ProjectId { get; set; }

        /// <summary>
        /// Id of the list manager
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true, Description = "The ID of the list manager to delete")]
        public int Id { get; set; }

        /// <summary>
        /// Optional query flag that is false when absent. The class declares ISequentialDto next to
        /// it, as ListManagerPatchRequest does with a property of the same name.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
