/*
 * GET request for the pending runs of one test host, routed by HostId.
 * IReturn<ResponseRunCollectionV2> ties it to that typed collection response for ServiceStack
 * clients.
 */
using System.ComponentModel.DataAnnotations;
using ServiceStack.ServiceHost;
using AlmeVia.AutomationService.DTO.Common.TestRun;


namespace AlmeVia.AutomationService.DTO.V2.TestRun
{
    /// <summary>
    /// Returns JSON of List[ResponseSingleRunV2]
    /// </summary>
    [Api("TestRun Service")]
    [Route("/automation/v2/hosts/{HostId}/currentruns", "GET",
        Summary = "Returns pending tests for a test host"
    ,Notes = ""
        )]
    public class RequestRunsAllV2 : RequestRunsAllBase , IReturn<ResponseRunCollectionV2>
    {
        #region Constructors

        /// <summary>
        /// Parameterless constructor that only calls the base constructor.
        /// </summary>
        public RequestRunsAllV2() : base()
        {
        }

        #endregion
    }

}
