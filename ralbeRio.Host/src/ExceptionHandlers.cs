/*
 * Turns exceptions into ErrorResponse bodies, each holding ErrorReport entries with a message and
 * a status code from ServiceStack's ToStatusCode extension. The default and Jira handlers log
 * codes of 500 and above as errors and everything else as debug, while validation failures are
 * always logged as debug. DefaultHandler hides the text of deadlock errors.
 * JiraServiceErrorHandler maps the inner cause of a JiraServiceException to a fixed HTML-formatted
 * explanation. ValidationErrorHandler turns each violation into its own report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using evsaRio.Jira.Contracts.Exceptions;
using ralbeRio.Service.Entity.Common;
using ServiceStack.Logging;
using ServiceStack.ServiceClient.Web;
using ServiceStack.ServiceHost;
using ServiceStack.Validation;

namespace ralbeRio.Host
{
    /// <summary>
    /// Support exceptions handling
    /// </summary>
    public static class ExceptionHandlers
    {
        /// <summary>
        /// Default exception handler
        /// </summary>
        /// <param name="exception">Exception object</param>
        /// <param name="logger">Logger object</param>
        /// <returns>Response for client</returns>
        public static ErrorResponse DefaultHandler(Exception exception, ILog logger)
        {
            var message = exception.Message;
            // A message reporting a deadlock victim is replaced by a generic retry text, and that
            // text is what goes both to the log and to the client, while the original exception is
            // still passed to the logger.
            if (exception.Message.Contains("deadlock victim"))
            {
                message =
                    "An application error occurred (2552). Try again. If the error persists, contact the Support team.";
            }

            // For example, an exception that maps to 400 is logged at debug and one that maps to
            // 503 is logged as an error.
            if (exception.ToStatusCode() >= 500)
            {
                logger.Error(message, exception);
            }
            else
            {
                logger.Debug(message, exception);
            }

            return new ErrorResponse
            {
                errors = new List<ErrorReport>
                {new ErrorReport {message = message, code = exception.ToStatusCode()}}
            };
        }

        /// <summary>
        /// Logs the raw exception message first, then builds the response, translating the message
        /// only for a JiraServiceException that has an inner exception.
        /// </summary>
        public static ErrorResponse JiraServiceErrorHandler(Exception exception, ILog logger)
        {
            if (exception.ToStatusCode() >= 500)
            {
                logger.Error(exception.Message, exception);
            }
            else
            {
                logger.Debug(exception.Message, exception);
            }

            if (exception is JiraServiceException jiraServiceException &&
                jiraServiceException.InnerException != null)
            {
                var message = string.Empty;
                if (jiraServiceException.InnerException is WebServiceException webServiceException)
                {
                    // The text is chosen by the HTTP status of the remote call: 404 gets the list
                    // of possible causes, 401 and 403 get their own texts, and any other status
                    // quotes the remote message.
                    switch (webServiceException.StatusCode)
                    {
                        case 404:
                            message =
                                "Unable to access the JIRA REST API.<br />Possible reasons:<br /><ul><li>The specified user credentials are invalid for this JIRA instance.</li><li>The specified URL is invalid.</li><li>The JIRA server is unavailable (it can be down or QAComplete cannot set up a network connection to it).</li><li>The QAComplete Connector plugin is not installed in JIRA.</li><li>The JIRA server requires to answer a CAPTCHA question for the current userid.</li></ul>";
                            break;
                        case 401:
                            message =
                                "Unable to access the JIRA REST API using the provided credentials.";
                            break;
                        case 403:
                            message =
                                "You have no permission to access the JIRA REST API. Your account may be locked out, or the specified user credentials are invalid for this JIRA instance.";
                            break;
                        default:
                            // The remote message is HTML-encoded because these messages carry HTML
                            // markup.
                            message = $"JIRA service error: '{System.Net.WebUtility.HtmlEncode(webServiceException.Message)}'.";
                            break;
                    }
                }
                else if (jiraServiceException?.InnerException is System.Net.WebException webException)
                {
                    message =
                        "Unable to access the JIRA REST API.<br />Possible reasons:<br /><ul><li>The specified user credentials are invalid for this JIRA instance.</li><li>The specified URL is invalid.</li><li>The JIRA server is unavailable (it can be down or QAComplete cannot set up a network connection to it).</li><li>The QAComplete Connector plugin is not installed in JIRA.</li><li>The JIRA server requires to answer a CAPTCHA question for the current userid.</li></ul>";
                    logger.Error(
                        $"Unable to connect to the JIRA REST API. {webException.Message}. Additional info: {webException.InnerException?.Message}.");
                }
                else
                {
                    message =
                        "Unable to access the JIRA REST API.<br />Possible reasons:<br /><ul><li>The specified user credentials are invalid for this JIRA instance.</li><li>The specified URL is invalid.</li><li>The JIRA server is unavailable (it can be down or QAComplete cannot set up a network connection to it).</li><li>The QAComplete Connector plugin is not installed in JIRA.</li><li>The JIRA server requires to answer a CAPTCHA question for the current userid.</li></ul>";
                    logger.Error(
                        $"Unable to connect to the JIRA REST API. {jiraServiceException.Message}. Additional info: {jiraServiceException.InnerException.Message}.");
                }

                return new ErrorResponse
                {
                    errors = new List<ErrorReport>
                    {
                        new ErrorReport {code = jiraServiceException.ToStatusCode(), message = message}
                    }
                };
            }
            else
                return new ErrorResponse
                {
                    errors = new List<ErrorReport>
                    {
                        new ErrorReport {message = exception.Message, code = exception.ToStatusCode()}
                    }
                };
        }

        public static ErrorResponse ValidationErrorHandler(Exception exception, ILog logger)
        {
            // Anything that is not a ValidationError yields an empty errors list rather than null.
            var validationException = exception as ValidationError;

            var errorReports = new List<ErrorReport>();
            if (validationException != null)
            {
                // Every violation gets the status code of the whole exception, so a failure with
                // three violations returns three reports sharing one code.
                errorReports.AddRange(validationException.Violations.Select(violation => new ErrorReport
                {
                    message = violation.ErrorMessage,
                    code = exception.ToStatusCode()
                }));
            }

            logger.Debug("Validation failed", exception);

            return new ErrorResponse
            {
                errors = errorReports
            };
        }
    }
}
