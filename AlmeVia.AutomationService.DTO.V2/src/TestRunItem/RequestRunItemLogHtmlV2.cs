/*
 * POST request that uploads an MHT report for one test run item, addressed by host, run and
 * sequence number. Only the upload property is declared here, and it is redeclared from the base
 * class.
 */
using System.IO;
using ServiceStack.ServiceHost;
using AlmeVia.AutomationService.DTO.Common.TestRunItem;

namespace AlmeVia.AutomationService.DTO.V2.TestRunItem
{
    /// <summary>
    /// Uploads an MHT report for a test run item
    /// </summary>
    [Api("TestRunItems Service")]
    [Route("/automation/v2/hosts/{HostId}/runs/{RunId}/items/{SequenceNumber}/report", "POST",
       Summary = "Uploads an MHT log for the test run",
       Notes = "The authenticating user must have Read access to Test Hosts."      
    )]
    public class RequestRunItemLogHtmlV2 : RequestRunItemLogHtmlBase
    {
        /// <summary>
        /// The override keeps the object type and documents the body file as an optional .mht
        /// upload.
        /// </summary>
        [ApiMember(Name = "File", Description = "The report file to upload (.mht)", ParameterType = "body", DataType = "file", IsRequired = false)]      
       public override object fileToUpload { get; set; }
    }
}
