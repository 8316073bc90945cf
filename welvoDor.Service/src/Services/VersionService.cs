/*
 * Returns the version of the assembly running this code, as text; it derives from ServiceStack's
 * Service directly, so no authentication or profiling wraps it.
 */
using System.Reflection;
using welvoDor.Service.Entity.DTO.Version;
using ServiceStack.ServiceInterface;

namespace welvoDor.Service.Services
{
    public class VersionService : ServiceStack.ServiceInterface.Service
    {
        public GetVersionResponse Any(GetVersion request)
        {
            return new GetVersionResponse {Result = Assembly.GetExecutingAssembly().GetName().Version.ToString()};
        }
    }
}
