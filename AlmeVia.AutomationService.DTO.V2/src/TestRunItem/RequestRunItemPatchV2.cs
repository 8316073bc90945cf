using System.ComponentModel.DataAnnotations;
using ServiceStack.ServiceHost;
using AlmeVia.AutomationService.DTO.Common.TestRunItem;

namespace AlmeVia.AutomationService.DTO.V2.TestRunItem
{
    /// <summary>
    /// Represents a Request to partially update a TestRun item.
    /// </summary>
    /// 
    [Route("/automation/v2/hosts/{HostId}/runs/{RunId}/items/{SequenceNumber}", "PATCH",
        Summary = "Updates the test run status",
        Notes = "The authenticating user must have Read access to Test Hosts."+"<br/>"
                + "<ul><b>RequestRunItemPatchV2:</b>  Updated information about the test run."
                +"<li><b>    Status:</b> ['Passed' or 'Failed' or 'Blocked' or 'Skipped' or 'NA']: The test status.</li>"
                +"<li><b>    DateStarted:</b> The UTC date and time the test started, in the ISO 8601 format.</li>"
                + "<li><b>    DateFinished:</b> The UTC date and time the test finished, in the ISO 8601 format.</li>"
                + "<li><b>    RunTime:</b> The test's run time in seconds.</li>"
                + "<li><b>    TestRunResults:</b> The test step results.</li>"
                + "</ul>"
                + "<br/>"
                + "<ul><b>RequestRunResultPatch</b><li><b>    Status:</b> ['Passed' or 'Failed' or 'Blocked' or 'Skipped' or 'NA']: The test step status.</li>"
                + "<li><b>    ActualResult:</b> The actual results of the test step.</li>"
                + "<li><b>    Step:</b> The test step description.</li>"
                + "<li><b>    ExpectedResult:</b> The expected results of the test step.</li></ul>"
    )]
    
    public class RequestRunItemPatchV2 : RequestRunItemPatchBase
    {
    }

}
