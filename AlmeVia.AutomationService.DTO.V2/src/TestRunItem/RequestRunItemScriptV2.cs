using System.ComponentModel.DataAnnotations;
using ServiceStack.ServiceHost;
using AlmeVia.AutomationService.DTO.Common.TestRunItem;


namespace AlmeVia.AutomationService.DTO.V2.TestRunItem
{
    /// <summary>
    ///  Returns the test automation script assigned to the test run item, or NULL if there is no automation
    /// </summary>
    [Api("TestRunItems Service")]
    [Route("/automation/v2/hosts/{HostId}/runs/{RunId}/items/{SequenceNumber}/script","GET",
        Summary = "Returns an automation script assigned to the test",
        Notes = ""
    )]
    public class RequestRunItemScriptV2 : RequestRunItemScriptBase
    {

        /// <summary>
        /// Agent is a required query value, unlike the path values HostId, RunId and
        /// SequenceNumber; the script returned depends on it and may be null when no automation
        /// exists.
        /// </summary>
        [ApiMember(Name = "Agent", Description = "The agent you use to run the automated test.", ParameterType = "query", DataType = "string", IsRequired = true)]
        public override string Agent { get; set; }

    }

}
