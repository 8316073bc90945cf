/*
 * POST request that uploads a test log file for one test run item, addressed by host, run and
 * sequence number. Only the upload property is declared here, and it is redeclared from the base
 * class.
 */
using System.IO;
using ServiceStack.ServiceHost;
using AlmeVia.AutomationService.DTO.Common.TestRunItem;

namespace AlmeVia.AutomationService.DTO.V2.TestRunItem
{
    /// <summary>
    /// Uploads a test log file for a test run item
    /// </summary>
    [Api("TestRunItem Service")]
    [Route("/automation/v2/hosts/{HostId}/runs/{RunId}/items/{SequenceNumber}/logs", "POST",
        Summary = "Uploads a test log file for the test run",
        Notes = "The authenticating user must have Read access to Test Hosts."
    )]
    public class RequestRunItemLogBinV2 : RequestRunItemLogBinBase
    {       
        /// <summary>
        /// The override keeps the object type and adds V2 metadata: an optional body file in
        /// .tcLogX or .xml format.
        /// </summary>
        [ApiMember(Name="File", Description="The test log file to upload (.tcLogX or .xml)", ParameterType="body", DataType="file", IsRequired=false)]      
       public override object fileToUpload { get; set; }
    }
}
