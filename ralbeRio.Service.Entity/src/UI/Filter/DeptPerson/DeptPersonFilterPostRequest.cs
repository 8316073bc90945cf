#region

using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

#endregion

namespace ralbeRio.Service.Entity.UI.Filter.DeptPerson
{
    // REQUEST

    [DataContract]
    [ApiAttribute(Description = "Filter service")]
    [RouteAttribute("/ui/persons/filters", "POST", Summary = "Creates a new filter")]
    [EntityCodeSpecificRequest(EntityCode.Person)]
    public class DeptPersonFilterPostRequest :
        BaseFilterPostRequest
    {
    }
}
