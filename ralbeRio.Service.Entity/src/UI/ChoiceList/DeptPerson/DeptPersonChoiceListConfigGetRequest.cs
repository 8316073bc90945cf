/*
 * Request DTO for person choice-list configuration. It has no project segment and replies with
 * Config.EditorConfigResponse.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.ChoiceList.DeptPerson
{
    /// <summary>
    /// Has no base class and no members, so a request carries nothing beyond its route.
    /// </summary>
    [DataContract]
    [Api(Description = "Choice list service")]
    [Route("/ui/persons/choicelist/config", "GET", Summary = "Returns config for choice lists")]
    [EntityCodeSpecificRequest(EntityCode.Person)]
    public class DeptPersonChoiceListConfigGetRequest : IRequestDto, IReturn<Config.EditorConfigResponse>
    {
    }
}
