/*
 * ServiceStack request DTO for GET /ui/projects/editor/config, typed through IReturn to yield an
 * EditorConfigResponse and tagged with the project entity code; its only input is an optional Id.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Config;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Project.Config
{
    [DataContract]
    [Route("/ui/projects/editor/config", "GET")]
    [Api("... related to projects")]
    [EntityCodeSpecificRequest(EntityCode.Project)]
    public class ProjectEditorConfigGetRequest : IRequestDto, IReturn<EditorConfigResponse>
    {
        /// <summary>
        /// Nullable and read from the query string, so a request that leaves Id out arrives with
        /// null rather than 0.
        /// </summary>
        [DataMember(Name = "Id")]
        [ApiMember(Name = "Id", Description = "Id", ParameterType = "query")]
        public int? Id { get; set; }
    }
}
