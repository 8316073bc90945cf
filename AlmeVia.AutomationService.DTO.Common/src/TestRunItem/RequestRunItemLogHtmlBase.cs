/*
 * Run item address plus an optional, untyped, virtual file upload that the metadata documents as
 * an .mht report.
 */
using ServiceStack.ServiceHost;

namespace AlmeVia.AutomationService.DTO.Common.TestRunItem
{
    public class RequestRunItemLogHtmlBase : RequestRunItemBase
    {
        [ApiMember(Name = "File", Description = "The report file to upload (.mht)", ParameterType = "body", DataType = "file", IsRequired = false)]
        public virtual object fileToUpload { get; set; }   
    }
}
