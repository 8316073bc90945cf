/*
 * Adds a virtual Agent string to the run item address for subclasses to override.
 */
using ServiceStack.ServiceHost;

namespace AlmeVia.AutomationService.DTO.Common.TestRunItem
{
    public class RequestRunItemScriptBase : RequestRunItemBase
    {
        public virtual string Agent { get; set; }
    }
}
