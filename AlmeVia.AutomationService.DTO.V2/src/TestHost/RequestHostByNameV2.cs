using System.ComponentModel.DataAnnotations;
using ServiceStack.ServiceHost;
using AlmeVia.AutomationService.DTO.Common.TestHost;
using AlmeVia.AutomationService.DTO.V2.TestRun;

namespace AlmeVia.AutomationService.DTO.V2.TestHost
{
    /// <summary>
    /// Returns JSON of ResponseSingleHostV2
    /// </summary>
    [Api("TestHost Service")]
    [Route("/automation/v2/hosts", "GET",
        Summary = "Returns a test host by its name"
        ,Notes = "The authenticating user must have Read access to Test Hosts. The specified test host must exist."
        )]
    public class RequestHostByNameV2 : RequestHostByNameBase
    {
    }

}
