#region

using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

#endregion

namespace ralbeRio.Service.Entity.UI.Filter.DeptPerson
{
    // REQUEST

    [DataContract]
    [ApiAttribute(Description = "Filter service")]
    [RouteAttribute("/ui/persons/filters", "GET", Summary = "Returns filter for defects")]
    [EntityCodeSpecificRequest(EntityCode.Person)]
    public class DeptPersonFilterGetRequest : IRequestDto, IReturn<ResponseFilterCollection>
    {
    }
}
