/*
 * Applies the shared run item binary-log validation to the V2 request type, adding no checks.
 */
using AlmeVia.AutomationService.Validation.Common.TestRunItem;
using AlmeVia.AutomationService.DTO.V2.TestRunItem;

namespace AlmeVia.AutomationService.Validation.V2.TestRunItem
{
    public class RequestRunItemLogBinValidatorV2 : RequestRunItemLogBinValidatorBase<RequestRunItemLogBinV2>
    {
        /// <summary>
        /// Adds nothing of its own; the base constructor runs implicitly.
        /// </summary>
        public RequestRunItemLogBinValidatorV2()
        {
        }
    }
}
