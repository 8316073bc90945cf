/*
 * Request DTO for reading person choice lists outside any project scope.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.ChoiceList.DeptPerson
{
    /// <summary>
    /// Implements the interfaces directly with no base class; it has an empty body and declares
    /// ChoiceListResponseCollection as its reply.
    /// </summary>
    [DataContract]
    [Api(Description = "Choice list service")]
    [Route("/ui/persons/choicelist", "GET", Summary = "Returns choice lists")]
    [EntityCodeSpecificRequest(EntityCode.Person)]
    public class DeptPersonChoiceListGetRequest : IRequestDto, IReturn<ChoiceListResponseCollection>
    {
    }
}
