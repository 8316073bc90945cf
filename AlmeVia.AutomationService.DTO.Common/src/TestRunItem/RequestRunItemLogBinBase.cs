/*
 * Adds an untyped, virtual fileToUpload to the run item address, with no API metadata.
 */
namespace AlmeVia.AutomationService.DTO.Common.TestRunItem
{
    public class RequestRunItemLogBinBase : RequestRunItemBase
    {
        public virtual object fileToUpload { get; set; }
    }
}
