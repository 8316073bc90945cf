/*
 * Adds no rules of its own, so RequestRunItemLogHtmlBase requests reuse the inherited
 * SequenceNumber, RunId and HostId checks.
 */
using AlmeVia.AutomationService.DTO.Common.TestRunItem;
using AlmeVia.AutomationService.Validation.Common.Base;

namespace AlmeVia.AutomationService.Validation.Common.TestRunItem
{
    public class RequestRunItemLogHtmlValidatorBase<T>: RequestRunItemValidatorBase<T> where T: RequestRunItemLogHtmlBase
    {
    }
}
