/*
 * Applies the shared host-by-name validation to the V2 request type, adding no checks.
 */
using AlmeVia.AutomationService.Validation.Common.TestHost;
using AlmeVia.AutomationService.DTO.V2.TestHost;

namespace AlmeVia.AutomationService.Validation.V2.TestHost
{
    public class RequestHostByNameValidatorV2 : RequestHostByNameValidatorBase<RequestHostByNameV2>
    {
        /// <summary>
        /// Adds nothing of its own; the base constructor runs implicitly.
        /// </summary>
        public RequestHostByNameValidatorV2()
        {
        }
    }
}
