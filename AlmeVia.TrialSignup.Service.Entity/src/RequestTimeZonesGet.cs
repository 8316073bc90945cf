using ZALNETIA.Common;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.TrialSignup.Service.Entity
{
    /// <summary>Request to get a list of valid Time Zones.</summary>
    [Api("TrialSignup Service")]
    [Route("/api/v1/trial/timezones", "GET", Summary = "Returns list of valid Time Zones.")]
    [ExcludeFromSwagger]
    public class RequestTimeZonesGet : IRequestDto, IReturn<ResponseTimeZones>
    {

    }
}
