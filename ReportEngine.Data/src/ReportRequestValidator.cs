/*
 * Accepts a report view only when it carries a person login id that exists and whose login has no
 * logout date; every other case returns false.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ReportEngine.Data.Contracts;

namespace ReportEngine.Data
{
    public class ReportRequestValidator : IReportRequestValidator
    {
        private readonly IPersonLoginManager _personLoginManager;

        public ReportRequestValidator(IPersonLoginManager personLoginManager)
        {
            _personLoginManager = personLoginManager;
        }

        public bool Validate(CrView reportRequest)
        {
            if (reportRequest.PersonLoginId == null)
            {
                return false;
            }

            // Existence is checked first, so Get below is only called for an id that exists.
            if (!_personLoginManager.IsExist(reportRequest.PersonLoginId.Value, null))
            {
                return false;
            }

            var personLogin = _personLoginManager.Get(reportRequest.PersonLoginId.Value);

            // A login with a logout date means the session has ended, so its views are rejected.
            return personLogin.DateLogout == null;
        }
    }
}
