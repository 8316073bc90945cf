using System;
using System.ComponentModel.DataAnnotations;
using ServiceStack.ServiceHost;
using AlmeVia.AutomationService.DTO.Common.TestHost;
using AlmeVia.AutomationService.DTO.V2.TestRun;

namespace AlmeVia.AutomationService.DTO.V2.TestHost
{
    /// <summary>
    /// Represents a request to partially update a TestHost resource.
    /// </summary>
    [Api("TestHost Service")]   
    [Route("/automation/v2/hosts/{HostId}", "PATCH",
        Summary = "Updates an existing test host"
         , Notes = "The authenticating user must have Read and Update access to Test Hosts. The specified test host must exist."
                 + "<br/>"
                 + "<ul><b>RequestHostPost:</b> Test host information."
                 + "<li><b>    HostName:</b> The computer name.</li>"
                 + "<li><b>    HostConfiguration:</b> Hardware and/or software information.</li>"
                 + "<li><b>    Agents:</b> Test runners on the host.</li>"
                 + "<li><b>    OS:</b> The operating system's name and version.</li>"
                 + "<li><b>    IsActive:</b> True if tests can be run on this host; otherwise, false.</li>"
                 + "<li><b>    AgentVersion:</b> Version of the agent on the host.</li></ul>"
        )]
    public class RequestHostPatchV2 : RequestHostPatchBase
    {
    }
}
