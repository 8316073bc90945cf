/*
 * Parameterless GET on /ui/persons/fastedit/config replying with FastEditConfigResponse. Unlike
 * the editor and listing config requests, it does not carry ISecurityAdminDto.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Config.FastEdit;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Person.DeptPerson.Config
{
    [DataContract, Api, Route("/ui/persons/fastedit/config", "GET"),
    EntityCodeSpecificRequest(EntityCode.Person)]
    public class DeptPersonFastEditConfigRequest : IRequestDto, IReturn<FastEditConfigResponse>
    {
    }
}
