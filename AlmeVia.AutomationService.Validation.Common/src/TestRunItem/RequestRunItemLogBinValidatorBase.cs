/*
 * Adds no rules of its own, so RequestRunItemLogBinBase requests reuse the inherited
 * SequenceNumber, RunId and HostId checks.
 */
using AlmeVia.AutomationService.DTO.Common.TestRunItem;
using AlmeVia.AutomationService.Validation.Common.Base;

namespace AlmeVia.AutomationService.Validation.Common.TestRunItem
{
    public class RequestRunItemLogBinValidatorBase<T>: RequestRunItemValidatorBase<T> where T: RequestRunItemLogBinBase
    {
    }
}
