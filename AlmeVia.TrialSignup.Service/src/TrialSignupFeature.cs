/*
 * Registers the trial signup service and the time zone service with the app host when the plugin
 * loads.
 */
using ServiceStack.ServiceInterface;
using ServiceStack.WebHost.Endpoints;

namespace AlmeVia.TrialSignup.Service
{
    public class TrialSignupFeature : IPlugin
    {
        public void Register(IAppHost appHost)
        {
            appHost.RegisterService<TrialSignupService>();
            appHost.RegisterService<TimeZonesService>();
        }
    }
}
