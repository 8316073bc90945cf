/*
 * Sends an email for an authenticated caller through ExecuteRequest and times the call with a
 * Profiler whose Finish runs in a finally block. From, To, Subject and EmailBody must each contain
 * non-whitespace text, or an ArgumentException is thrown before anything is sent. CC is passed
 * through unchecked.
 */
using ZALNETIA.Core.Contracts.Manager;
using welvoDor.Host.Security.Interfaces;
using welvoDor.Service.Contracts;
using welvoDor.Service.Entity.DTO.HelperOperations;
using welvoDor.Service.Profiler;
using System;

namespace welvoDor.Service.Services
{
    public class HelperOperationsService : SecureRequestServiceBase
    {
        private readonly IPerfLogsManager _perfLogsManager;
        private readonly IEmailHelper _emailHelper;

        public HelperOperationsService(IBasicAuthenticator basicAuthenticator, IContextProvider contextProvider,
            IPerfLogsManager perfLogsManager, IEmailHelper emailHelper)
            : base(basicAuthenticator, contextProvider)
        {
            _perfLogsManager = perfLogsManager;
            _emailHelper = emailHelper;
        }

        public SendEmailResponse Any(SendEmail request)
        {
            const string webMethodName = "SendEmail";

            return ExecuteRequest(request, webMethodName,
                r =>
                {
                    var profiler = new Profiler.Profiler("Service.SendEmail", r.AuthenticationData, _perfLogsManager);
                    profiler.Start();
                    try
                    {
                        if (string.IsNullOrWhiteSpace(r.From) ||
                            string.IsNullOrWhiteSpace(r.To) ||
                            string.IsNullOrWhiteSpace(r.Subject) ||
                            string.IsNullOrWhiteSpace(r.EmailBody))
                        {
                            // Thrown inside the try, so the profiler is still finished; what the
                            // client then receives is decided by ExecuteRequest.
                            throw new ArgumentException("Some required data is missing");
                        }
                        // CC may be null or blank here because only the other four fields are
                        // validated.
                        _emailHelper.SendEmail(r.From, r.To, r.CC, r.Subject, r.EmailBody);
                    }
                    finally
                    {
                        profiler.Finish();
                    }
                    // The empty response signals success and is reached only if SendEmail returns
                    // without throwing.
                    return new SendEmailResponse();
                });
        }
    }
}
