/*
 * Declares GET /Version, which takes no input and answers with a version string.
 */
using ServiceStack.ServiceHost;

namespace evsaRio.WebHooks.DTO
{
    [Api]
    [Route("/Version", "GET")]
    public class VersionRequest : IReturn<VersionResponse>
    {

    }
    
    public class VersionResponse
    {
        public string Version { get; set; }
    }

}
