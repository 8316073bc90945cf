namespace zenriVia.Application.My.Resources
{
    /// <summary>
    /// Web methods that each extension may still call when the edition restricts the web service.
    /// The lists are the ones the SOAP host checks (welvoDor.Host.Security.AllowedMethods), so
    /// both services let the same methods through.
    /// </summary>
    public class AllowedMethods : welvoDor.Host.Security.AllowedMethods
    {
    }
}
