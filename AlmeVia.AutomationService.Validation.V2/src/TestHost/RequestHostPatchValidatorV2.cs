/*
 * Applies the shared host patch validation to the V2 request type, adding no checks.
 */
using AlmeVia.AutomationService.Validation.Common.TestHost;
using AlmeVia.AutomationService.DTO.V2.TestHost;

namespace AlmeVia.AutomationService.Validation.V2.TestHost
{
    public class RequestHostPatchValidatorV2 : RequestHostPatchValidatorBase<RequestHostPatchV2>
    {
        /// <summary>
        /// Adds nothing of its own; the base constructor runs implicitly.
        /// </summary>
        public RequestHostPatchValidatorV2()
        {
        }
    }
}
