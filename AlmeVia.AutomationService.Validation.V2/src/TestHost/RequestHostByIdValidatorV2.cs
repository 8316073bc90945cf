/*
 * Applies the shared host-by-id validation to the V2 request type, adding no checks.
 */
using AlmeVia.AutomationService.Validation.Common.TestHost;
using AlmeVia.AutomationService.DTO.V2.TestHost;

namespace AlmeVia.AutomationService.Validation.V2.TestHost
{
    public class RequestHostByIdValidatorV2 : RequestHostByIdValidatorBase<RequestHostByIdV2>
    {
        /// <summary>
        /// Adds nothing of its own; the base constructor runs implicitly.
        /// </summary>
        public RequestHostByIdValidatorV2()
        {
        }
    }
}
