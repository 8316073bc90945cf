/*
 * Declares the GET request for list editor settings, with the project and the list manager both
 * identified by route segments and an optional Id taken from the query. It shares the
 * EditorConfigResponse return marker with the other editor requests. It implements
 * IListManagerIdDto alongside IProjectSpecificDto, so both ids are exposed through those
 * interfaces.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Config.List
{
    /// <summary>
    /// Both ProjectId and ListManagerId are path segments; the Notes require Read privilege on
    /// Lists.
    /// </summary>
    [DataContract]
    [Api(Description = "Config service")]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/editor/config", "GET",
       Summary = @"Returns configurations for editor",
       Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Lists.")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.List)]
    public class ListEditorConfigGetRequest : IRequestDto, IProjectSpecificDto, IListManagerIdDto, IReturn<EditorConfigResponse>
    {
        /// <summary>
        /// Filled from the {ProjectId} placeholder; the member names here must stay equal to that
        /// placeholder or the path value will not bind.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Taken from the path here, while ListConfigGetRequest reads the same field from the
        /// query. Renaming the {ListManagerId} placeholder in the route would stop this binding.
        /// </summary>
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "List Manager Id the current list belongs to", ParameterType = "path", IsRequired = true)]
        public int ListManagerId { get; set; }

        /// <summary>
        /// Optional query value; null when absent.
        /// </summary>
        [DataMember(Name = "Id")]
        [ApiMember(Name = "Id", Description = "Id", ParameterType = "query")]
        public int? Id { get; set; }
    }
}
