/*
 * Returned for a trial POST: a status string, existing-trial details, a login URL and error text.
 */
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.TrialSignup.Service.Entity
{
    public class ResponseTrialSignup : IResponseDto
    {
        public string Status { get; set; }

        public ResponseExistingTrialInfo TrialInfo { get; set; }

        public string TrialLoginUrl { get; set; }

        public string ErrorMessage { get; set; }
    }
}
