/*
 * Handles a trial signup POST in three steps: map the request into a TrialInfo, pass it to the
 * trial manager's AddTrial, and map the SignupResult that comes back into the response. OPTIONS
 * requests get status 200 so a browser's CORS preflight succeeds. Both handlers allow POST and
 * OPTIONS from the listed origins without credentials.
 */
using AlmeVia.TrialSignup.Contracts;
using AlmeVia.TrialSignup.Service.Entity;
using ServiceStack.ServiceInterface;
using ServiceStack.ServiceInterface.Cors;
using AlmeVia.TrialSignup.Entity;

namespace AlmeVia.TrialSignup.Service
{
    /// <summary>
    /// A service that allows a guest to signup for a trial(s) of Storefront product(s)
    /// </summary>
    public class TrialSignupService : ServiceStack.ServiceInterface.Service
    {
        private readonly ITrialSignupDtoMapper _trialSignupDtoMapper;
        private readonly ITrialSignupManager _trialSignupManager;


        public TrialSignupService(
            ITrialSignupDtoMapper trialSignupDtoMapper,
            ITrialSignupManager trialSignupManager)
        {
            _trialSignupDtoMapper = trialSignupDtoMapper;
            _trialSignupManager = trialSignupManager;
        }


        [EnableCors("https://vendor.example https://staging.vendor.example https://product.example https://staging.product.example",
            "POST,OPTIONS", "Content-Type", false)]
        public ResponseTrialSignup Post(RequestTrialSignupPost request)
        {
            // The same mapper works in both directions, so the shape of the request and the
            // response depends on its mappings.
            var trialInfo = _trialSignupDtoMapper.MapFromRequest<TrialInfo, RequestTrialSignupPost>(request);

            var trialSignupResult = _trialSignupManager.AddTrial(trialInfo);

            // The manager's result is never returned as it is; it is always mapped into the
            // response type first.
            var response = _trialSignupDtoMapper.MapToResponse<ResponseTrialSignup, SignupResult>(trialSignupResult);

            return response;
        }

        [EnableCors("https://vendor.example https://staging.vendor.example https://product.example https://staging.product.example",
            "POST,OPTIONS", "Content-Type", false)]
        public void Options(RequestTrialSignupOptions request)
        {
            // No body is written; the CORS attribute supplies the Access-Control headers for the
            // preflight.
            Response.StatusCode = 200;
        }
    }
}
