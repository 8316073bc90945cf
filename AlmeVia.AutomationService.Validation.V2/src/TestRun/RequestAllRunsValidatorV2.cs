/*
 * Applies the shared all-runs validation to the V2 request type, adding no checks.
 */
using AlmeVia.AutomationService.Validation.Common.TestRun;
using AlmeVia.AutomationService.DTO.V2.TestRun;

namespace AlmeVia.AutomationService.Validation.V2.TestRun
{
    public class RequestAllRunsValidatorV2 : RequestAllRunsValidatorBase<RequestRunsAllV2>
    {
        /// <summary>
        /// Adds nothing of its own; the base constructor runs implicitly.
        /// </summary>
        public RequestAllRunsValidatorV2()
        {
        }
    }
}
