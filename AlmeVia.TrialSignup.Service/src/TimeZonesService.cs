/*
 * Returns the codes of the time zone validations supplied by the validation manager for GET
 * requests, and answers OPTIONS preflight requests with status 200. Both handlers allow
 * cross-origin GET and OPTIONS from the listed origins, with a Content-Type header and no
 * credentials.
 */
using System.Linq;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.ServiceInterface;
using ServiceStack.ServiceInterface.Cors;
using AlmeVia.TrialSignup.Service.Entity;

namespace AlmeVia.TrialSignup.Service
{
    /// <summary>
    /// Service which provides a list of time zones enabled for trial contacts 
    /// </summary>
    public class TimeZonesService : ServiceStack.ServiceInterface.Service
    {
        private readonly IValidationManager _validationManager;

        public TimeZonesService(IValidationManager validationManager)
        {
            _validationManager = validationManager;
        }


        [EnableCors("https://vendor.example https://staging.vendor.example https://product.example https://staging.product.example",
            "GET,OPTIONS", "Content-Type", false)]
        public ResponseTimeZones Get(RequestTimeZonesGet request)
        {
            // Only each validation's Code is kept, in the manager's order; if no validations come
            // back, the array is empty.
            var timeZones = _validationManager.GetTimeZoneValidations().Select(v => v.Code).ToArray();
            return new ResponseTimeZones
            {
                TimeZones = timeZones
            };
        }

        [EnableCors("https://vendor.example https://staging.vendor.example https://product.example https://staging.product.example",
            "GET,OPTIONS", "Content-Type", false)]
        public void Options(RequestTimeZonesOptions request)
        {
            // The CORS attribute adds the headers the preflight needs, so nothing else is written.
            Response.StatusCode = 200;
        }
    }
}
