/*
 * Binds OPTIONS on the time-zone path to a request type that declares no response body and is
 * hidden from Swagger.
 */
using ZALNETIA.Common;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.TrialSignup.Service.Entity
{
    [Api("TrialSignup Service")]
    [Route("/api/v1/trial/timezones", "OPTIONS", Summary = "Returns list of valid Time Zones.")]
    [ExcludeFromSwagger]
    public class RequestTimeZonesOptions : IRequestDto, IReturnVoid { }

}
