/*
 * Applies the shared run item patch validation to the V2 request type, adding no checks.
 */
using AlmeVia.AutomationService.Validation.Common.TestRunItem;
using AlmeVia.AutomationService.DTO.V2.TestRunItem;

namespace AlmeVia.AutomationService.Validation.V2.TestRunItem
{
    public class RequestRunItemPatchValidatorV2 : RequestRunItemPatchValidatorBase<RequestRunItemPatchV2>
    {
        /// <summary>
        /// Adds nothing of its own; the base constructor runs implicitly.
        /// </summary>
        public RequestRunItemPatchValidatorV2()
        {
        }
    }
}
