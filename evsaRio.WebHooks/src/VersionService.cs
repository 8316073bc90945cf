/*
 * Reports the version number of the assembly that contains this service, as a string in the
 * four-part Version.ToString form.
 */
using System.Reflection;
using evsaRio.WebHooks.DTO;
using ServiceStack.ServiceHost;

namespace evsaRio.WebHooks
{
    public class VersionService : IService
    {
        public VersionResponse Get(VersionRequest request)
        {
            var assembly = Assembly.GetExecutingAssembly();
            var product = assembly.GetName();
            var response = new VersionResponse();
            response.Version = product.Version.ToString();

            return response;
        }
    }
}
