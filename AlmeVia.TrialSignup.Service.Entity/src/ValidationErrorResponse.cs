/*
 * Extends ErrorResponse with its own status string and error message text.
 */
using AlmeVia.Service.Entity.Common;

namespace AlmeVia.TrialSignup.Service.Entity
{
    public class ValidationErrorResponse : ErrorResponse
    {
        public string Status { get; set; }

        public string ErrorMessage { get; set; }
    }

}
