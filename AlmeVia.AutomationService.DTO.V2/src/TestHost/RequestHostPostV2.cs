using System;
using System.ComponentModel.DataAnnotations;
using ServiceStack.ServiceHost;
using AlmeVia.AutomationService.DTO.Common.TestHost;

namespace AlmeVia.AutomationService.DTO.V2.TestHost
{
    /// <summary>
    /// Represents a request to add a new TestHost to the dataContext.
    /// </summary>
    [Api("TestHost Service")]
    [Route("/automation/v2/hosts", "POST", 
        Summary = "Adds a new test host"
    ,Notes = "The authenticating user must have Read access to Test Hosts. There must be no host with this name." 
            + "<br/>"
            + "<ul><b>RequestHostPost:</b> Test host information."
            + "<li><b>    HostName:</b> The computer name.</li>"
            + "<li><b>    HostConfiguration:</b> Hardware and/or software information.</li>"
            + "<li><b>    Agents:</b> Test runners on the host.</li>"
            + "<li><b>    OS:</b> The operating system's name and version.</li>"
            + "<li><b>    IsActive:</b> True if tests can be run on this host; otherwise, false.</li>"
            + "<li><b>    DeptId:</b> Your department ID.</li>"
            + "<li><b>    AgentVersion:</b> Version of the agent on the host.</li></ul>"
        )]
    public class RequestHostPostV2 : RequestHostPostBase
    {

    }

}
