/*
 * Applies the shared run item HTML-log validation to the V2 request type, adding no checks.
 */
using AlmeVia.AutomationService.Validation.Common.TestRunItem;
using AlmeVia.AutomationService.DTO.V2.TestRunItem;

namespace AlmeVia.AutomationService.Validation.V2.TestRunItem
{
    public class RequestRunItemLogHtmlValidatorV2 : RequestRunItemLogHtmlValidatorBase<RequestRunItemLogHtmlV2>
    {
        /// <summary>
        /// Adds nothing of its own; the base constructor runs implicitly.
        /// </summary>
        public RequestRunItemLogHtmlValidatorV2()
        {
        }
    }
}
