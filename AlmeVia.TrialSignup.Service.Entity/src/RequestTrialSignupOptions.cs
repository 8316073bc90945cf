/*
 * Binds OPTIONS on the trial path to a bodyless-response request type, hidden from Swagger like
 * its POST.
 */
using ZALNETIA.Common;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.TrialSignup.Service.Entity
{
    [Api("TrialSignup Service")]
    [Route("/api/v1/trial", "OPTIONS", Summary = "Adds a new Trial account.")]
    [ExcludeFromSwagger]
    public class RequestTrialSignupOptions : IRequestDto, IReturnVoid { }

}
