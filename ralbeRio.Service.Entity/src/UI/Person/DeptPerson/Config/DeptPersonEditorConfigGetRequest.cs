/*
 * Maps GET on /ui/persons/editor/config, tags it with the Person entity code and declares
 * EditorConfigResponse as its reply.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Config;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Person.DeptPerson.Config
{
    [DataContract, Api, Route("/ui/persons/editor/config", "GET"),
    EntityCodeSpecificRequest(EntityCode.Person)]
    public class DeptPersonEditorConfigGetRequest : IRequestDto, ISecurityAdminDto, IReturn<EditorConfigResponse>
    {
        /// <summary>
        /// Id comes from the query string and is optional; when omitted it is null, which is
        /// distinct from zero.
        /// </summary>
        [DataMember(Name = "Id"), ApiMember(Name = "Id", Description = "Id", ParameterType = "query")]
        public int? Id { get; set; }
    }
}
